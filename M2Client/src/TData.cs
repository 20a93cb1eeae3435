/*
 * Keeps a serializable list of placed tree instances that callers add to, prune within a radius or
 * clear, plus a serializable wrapper holding a tree prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TData
{
    public List<MyTreeInstance> treeInstances = new List<MyTreeInstance>();

    public TData()
    {
    }

    public void AddTree(MyTreeInstance instance)
    {
        treeInstances.Add(instance);
    }

    public void RemoveTrees(Vector3 position, float radius, int treeType)
    {
        // Matches are collected first and removed afterwards so the index loop never runs over a
        // shrinking list; only trees strictly closer than radius go.
        List<MyTreeInstance> remove = new List<MyTreeInstance>();
        for (int i = 0; i < treeInstances.Count; i++)
        {
            Vector3 v = treeInstances[i].position;
            if ((v - position).magnitude < radius)
            {
                remove.Add(treeInstances[i]);
            }
        }
        foreach (MyTreeInstance tree in remove)
        {
            treeInstances.Remove(tree);
        }

        remove = null;
    }

    public void ClearTrees()
    {
        treeInstances.Clear();
    }
}


[System.Serializable]
public class MyTreePrototype
{
    public GameObject prefab;

    public MyTreePrototype(GameObject prefab)
    {
        this.prefab = prefab;
    }
}
