using UnityEngine;

/// <summary>
/// One tree placed on the map (TData.treeInstances); position is in world space.
/// </summary>
[System.Serializable]
public class MyTreeInstance
{
    public Vector3 position;
}
