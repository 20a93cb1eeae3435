/// <summary>
/// Ways to suppress an effect
/// </summary>
public enum XffectSuppresType
{
    /// <summary>
    /// Off is 0, so an unset field holds Off.
    /// </summary>
    Off,
    Destroy,
    NoInit,
    NoMesh,
    DummyMesh,
    NoVertexPool,
    NoUpdate
}
