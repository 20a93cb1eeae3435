/*
 * Two-valued enum: Open is 0 and Closed is 1.
 */
namespace PrefabEvolution
{
    public enum PrefabHideMode
    {
        Open,
        Closed
    }
}
