/*
 * Pools and hands out ghost copies of renderers. A lazily created singleton object survives scene
 * loads and parents every ghost it creates. Spawn chooses the skinned or static pool by renderer
 * type and initialises an instance. Ghosts call Despawn themselves when their time runs out, which
 * deactivates them and queues them for reuse. mGhosts records every instance ever created, pooled
 * or active, so Clear can destroy them all.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class GhostMgr : MonoBehaviour
{
    private static GhostMgr mInstance;

    /// <summary>
    /// Holds every instance created, including those currently sitting in a pool.
    /// </summary>
    private List<GhostInstanceBase> mGhosts = new List<GhostInstanceBase>();

    private Queue<GhostInstance> mGhostPool = new Queue<GhostInstance>();

    private Queue<SkinnedGhostInstance> mSkinnedGhostPool = new Queue<SkinnedGhostInstance>();

    public static GhostMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                var temp = new GameObject("_GhostMgr");
                Object.DontDestroyOnLoad(temp);
                temp.transform.ResetLocal();
                mInstance = temp.AddComponent<GhostMgr>();
            }

            return mInstance;
        }
    }

    public GhostInstanceBase Spawn(Renderer renderer, Material material, Gradient gradient, float duration)
    {
        // Rejects input before touching a pool. A zero or negative duration returns null, so a
        // ghost never starts with no time to fade.
        if (renderer == null || material == null || gradient == null || duration <= 0f)
        {
            return null;
        }

        var skinnedMeshRenderer = renderer as SkinnedMeshRenderer;
        // The skinned check comes first, and the static branch is tried only when it fails. Any
        // other renderer type gets null.
        if (skinnedMeshRenderer != null)
        {
            var ghost = GetInstance(mSkinnedGhostPool, renderer.name);
            if (ghost.Init(renderer, material, gradient, duration))
            {
                return ghost;
            }
            else
            {
                // A ghost whose Init fails goes straight back to its pool and Spawn returns null.
                ReleaseInstance(mSkinnedGhostPool, ghost);
            }
        }
        else
        {
            var meshRenderer = renderer as MeshRenderer;
            if (meshRenderer != null)
            {
                var ghost = GetInstance(mGhostPool, renderer.name);
                if (ghost.Init(renderer, material, gradient, duration))
                {
                    return ghost;
                }
                else
                {
                    ReleaseInstance(mGhostPool, ghost);
                }
            }
        }

        return null;
    }

    public void Despawn(GhostInstanceBase ghost)
    {
        // Routes the ghost by its concrete type to the matching pool. A ghost of any other type is
        // left as is.
        if (ghost is SkinnedGhostInstance)
        {
            ReleaseInstance(mSkinnedGhostPool, ghost);
        }
        else if (ghost is GhostInstance)
        {
            ReleaseInstance<GhostInstance>(mGhostPool, ghost);
        }
    }

    public void Clear()
    {
        // Entries that are already destroyed compare as null under Unity's equality and are
        // skipped.
        for (int i = 0; i < mGhosts.Count; i++)
        {
            var instance = mGhosts[i];
            if (instance != null)
            {
                Object.Destroy(instance.gameObject);
            }
        }

        mGhosts.Clear();
        // Queues refer to the destroyed objects, so they are emptied along with the list.
        mGhostPool.Clear();
    }

    private T GetInstance<T>(Queue<T> pool, string name) where T : GhostInstanceBase
    {
        while (pool.Count > 0)
        {
            var ghost = pool.Dequeue();

            // Pooled ghosts destroyed elsewhere compare as null and are dropped, and the loop
            // tries the next one.
            if (ghost != null)
            {
                ghost.gameObject.name = name;
                ghost.gameObject.SetActive(true);

                return ghost;
            }
        }

        // When the pool runs dry, a new object is created under the manager and recorded in
        // mGhosts for Clear.
        var gameObject = new GameObject(name);
        gameObject.transform.parent = transform;

        var comp = gameObject.AddComponent<T>();
        mGhosts.Add(comp);

        return comp;
    }

    private void ReleaseInstance<T>(Queue<T> pool, GhostInstanceBase ghostBase) where T : GhostInstanceBase
    {
        var ghost = ghostBase as T;
        // A ghost of the wrong type for this pool fails the cast, so it is neither deactivated nor
        // queued.
        if (ghost != null)
        {
            ghost.gameObject.SetActive(false);
            pool.Enqueue(ghost);
        }
    }
}
