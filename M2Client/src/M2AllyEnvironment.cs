/// <summary>
/// AllyEnvironment
/// </summary>
public class M2AllyEnvironment : M2Environment
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.AllyEnvironment; }
    }

    public override void InitComponent ()
    {
        base.InitComponent ();

        // Set after base.InitComponent, so these layer values take precedence over whatever the
        // base assigned.
        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;
    }
}
