// Stand-in for Unity's standard-assets image effects (PostEffectsBase, DepthOfField, TiltShift) and
// MeshCombineUtility (Bloom2 stays in the client): the effects keep their settings and materials
// and draw nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        /// <summary>Cleared when a shader an effect needs is missing.</summary>
        protected bool isSupported = true;

        public virtual bool CheckResources()
        {
            return isSupported;
        }

        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            return isSupported;
        }

        /// <summary>
        /// Returns material when it already uses shader, else a new material with shader; with no
        /// shader, marks the effect unsupported and returns null.
        /// </summary>
        protected Material CheckShaderAndCreateMaterial(Shader shader, Material material)
        {
            if (shader == null)
            {
                isSupported = false;
                return null;
            }
            if (material != null && material.shader == shader)
                return material;
            return new Material(shader);
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
        }
    }

    public class DepthOfField : PostEffectsBase
    {
        public float intensity;
    }

    public class TiltShift : PostEffectsBase
    {
        public enum TiltShiftMode { IrisMode }
        public enum TiltShiftQuality { Normal }

        public TiltShiftMode mode;
        public TiltShiftQuality quality;
        public float blurArea;
        public float maxBlurSize;
        public int downsample;
    }
}

/// <summary>The stand-in combines no meshes, so it keeps no buffers to clear.</summary>
public static class MeshCombineUtility
{
    public static void ClearBuffers() { }
}
