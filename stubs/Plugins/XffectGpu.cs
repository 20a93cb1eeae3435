// Stand-in for the Xffect plug-in's GPU-update manager and mesh cache (namespace Xft): the client
// only clears them when it resets the world; nothing is drawn here, so they hold nothing.
namespace Xft
{
    public class GpuUpdateMgr
    {
        static readonly GpuUpdateMgr sInstance = new GpuUpdateMgr();

        public static GpuUpdateMgr Instance { get { return sInstance; } }

        public void ClearAllUnusedCaches() { }
    }

    public static class MeshCache
    {
        public static void ClearAllCaches() { }
    }
}
