/*
 * Makes a ghost copy of a static mesh renderer, placed where the original was in the world at that
 * moment. It returns false if the source is not a MeshRenderer or has no MeshFilter, and GhostMgr
 * then pools the instance again.
 */
using UnityEngine;

public class GhostInstance : GhostInstanceBase
{
    public bool Init(Renderer orgRenderer, Material material, Gradient gradient, float duration)
    {
        var meshRenderer = orgRenderer as MeshRenderer;
        if (meshRenderer == null)
        {
            return false;
        }

        var meshFilter = orgRenderer.GetComponent<MeshFilter>();
        if (meshFilter == null)
        {
            return false;
        }

        var mesh = meshFilter.sharedMesh;

        var thisRenderer = gameObject.SafeGetComponent<MeshRenderer>();
        var thisMeshFilter = gameObject.SafeGetComponent<MeshFilter>();
        thisMeshFilter.sharedMesh = mesh;

        var orgTm = orgRenderer.transform;
        this.transform.position = orgTm.position;
        this.transform.rotation = orgTm.rotation;
        this.transform.localScale = orgTm.lossyScale;

        // Each submesh gets one material slot, so every part of the copied mesh is drawn with the
        // ghost material.
        InitInternal(thisRenderer, orgRenderer, material, mesh.subMeshCount, gradient, duration);
        return true;
    }
}
