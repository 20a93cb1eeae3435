/// <summary>
/// Marks a component that changes its renderer's material at run time (UV scroll, shader
/// animation, lightmap swap), so MapMeshInfo gives that renderer its own material copies instead
/// of sharing them.
/// </summary>
public interface INeedUniqueMaterial
{
}
