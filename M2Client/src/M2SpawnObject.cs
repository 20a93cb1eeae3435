/*
 * Marks a pooled GameObject as spawned and can destroy it outright, first removing it from the
 * pool list it was handed.
 */
using UnityEngine;
using System.Collections.Generic;

public class M2SpawnObject : MonoBehaviour
{
    public bool IsSpawned = false;

    //spawningPool의 obj list
    List<GameObject> mParentPoolList;

    public void SetParentPoolList(List<GameObject> list)
    {
        mParentPoolList = list;
    }

    public void ForceDestroy()
    {
        if (mParentPoolList != null)
        {
            mParentPoolList.Remove(gameObject);
        }

        Destroy(gameObject);
    }

}
