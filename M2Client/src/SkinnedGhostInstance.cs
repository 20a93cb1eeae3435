/*
 * Builds a frozen copy of a skinned mesh's current pose. The source's bone transforms are copied
 * into pooled child objects, which become the bones of this object's own SkinnedMeshRenderer that
 * shares the source mesh. The result is handed to InitInternal with the material, gradient and
 * duration. The pool in mTransforms is reused across Init calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinnedGhostInstance : GhostInstanceBase
{
    List<Transform> mTransforms = new List<Transform>();

    public bool Init(Renderer orgRenderer, Material material, Gradient gradient, float duration)
    {
        var orgSkinnedMeshRenderer = orgRenderer as SkinnedMeshRenderer;
        // Non-skinned renderers are rejected before anything is modified.
        if (orgSkinnedMeshRenderer == null)
            return false;

        var orgTransform = orgRenderer.transform;
        transform.position = orgTransform.position;
        transform.rotation = orgTransform.rotation;
        transform.localScale = Vector3.one;
        
        var mesh = orgSkinnedMeshRenderer.sharedMesh;
        var bones = BuildBones(orgSkinnedMeshRenderer.bones);

        var skinnedMeshRenderer = gameObject.SafeGetComponent<SkinnedMeshRenderer>();
        skinnedMeshRenderer.sharedMesh = mesh;
        skinnedMeshRenderer.bones = bones;
        // The first bone serves as root, or null when there are no bones.
        skinnedMeshRenderer.rootBone = bones.Length > 0 ? bones[0] : null;

        InitInternal(skinnedMeshRenderer, orgRenderer, material, mesh.subMeshCount, gradient, duration);

        return true;
    }

    /// <summary>
    /// The pool only grows. For example, with 10 pooled transforms and 12 source bones, children
    /// named "10" and "11" are added. With 6 source bones, the first 6 receive the pose and 6 to 9
    /// are deactivated.
    /// </summary>
    public Transform[] BuildBones(Transform[] srcBones)
    {
        var srcCount = srcBones.Length;
        var dstCount = mTransforms.Count;

        if (dstCount < srcCount)
        {
            mTransforms.Resize(srcCount);

            for (int i = dstCount; i < srcCount; ++i)
            {
                var obj = new GameObject(i.ToString());

                var newTransform = obj.transform;
                newTransform.parent = transform;

                mTransforms[i] = newTransform;
            }

            dstCount = srcCount;
        }

        var dstBones = new Transform[srcCount];

        for (int i = 0; i < srcCount; ++i)
        {
            var srcBone = srcBones[i];
            var dstBone = mTransforms[i];
            // Position and rotation are world values, but the scale copied is the source's local
            // scale.
            dstBone.position = srcBone.position;
            dstBone.rotation = srcBone.rotation;
            dstBone.localScale = srcBone.localScale;

            dstBone.gameObject.SetActive(true);
            dstBones[i] = dstBone;
        }

        for (int i = srcCount; i < dstCount; ++i)
            mTransforms[i].gameObject.SetActive(false);

        return dstBones;
    }
}
