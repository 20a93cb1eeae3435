// Stand-in for the Fast Shadow Receiver plug-in (CustomProjector, AutoProjector, ProjectorManager,
// ReceiverBase, MeshShadowReceiver; ITransformPredictor stays in the client) and the Dynamic Shadow
// Projector plug-in (ShadowTextureRenderer, DrawTargetObject, the texture and command-buffer pools):
// projectors and receivers keep their settings and the manager its receivers; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace FastShadowReceiver
{
    public class CustomProjector : MonoBehaviour
    {
        public Material material;
        public float orthographicSize;
        public float aspectRatio;
        public Vector3 ClipPlaneScale = Vector3.one;
        public bool AdjustProjectionScale;

        public bool orthographic { get; private set; }
        public float nearClipPlane { get; private set; }
        public float farClipPlane { get; private set; }

        public void SetOrthographic(bool ortho) { orthographic = ortho; }
        public void SetNearClipPlane(float near) { nearClipPlane = near; }
        public void SetFarClipPlane(float far) { farClipPlane = far; }
    }

    public class ReceiverBase : MonoBehaviour
    {
        /// <summary>When set, the owner calls the updates instead of the receiver's own frame.</summary>
        public bool manualUpdate;
    }

    public class MeshShadowReceiver : ReceiverBase
    {
        public bool updateOnlyWhenProjectorMoved = true;
        public float margin;
        public float scissorMargin;

        /// <summary>Rebuilds the receiving mesh under the projector; the stand-in builds none.</summary>
        public void UpdateReceiver() { }
    }

    /// <summary>Keeps the receivers that projectors draw on; the last one awake is Instance.</summary>
    public class ProjectorManager : MonoBehaviour
    {
        public static ProjectorManager Instance { get; private set; }

        readonly List<ReceiverBase> mReceivers = new List<ReceiverBase>();

        public List<ReceiverBase> receivers { get { return mReceivers; } }

        public void AddReceiver(ReceiverBase receiver)
        {
            if (receiver != null && !mReceivers.Contains(receiver))
                mReceivers.Add(receiver);
        }

        public void RemoveReceiver(ReceiverBase receiver)
        {
            mReceivers.Remove(receiver);
        }

        void Awake() { Instance = this; }

        void OnDestroy()
        {
            if (Instance == this)
                Instance = null;
        }
    }

    /// <summary>Projects on the manager's receivers; they are known from its Start on.</summary>
    public class AutoProjector : MonoBehaviour
    {
        public bool AlwaysVisible;
        public bool setMargin;
        public float margin;
        public Transform infinitePlaneTransform;

        List<ReceiverBase> mReceivers;

        /// <summary>The receivers projected on, or null before Start.</summary>
        public List<ReceiverBase> GetReceivers() { return mReceivers; }

        void Start()
        {
            mReceivers = ProjectorManager.Instance != null ? ProjectorManager.Instance.receivers : new List<ReceiverBase>();
        }
    }
}

namespace DynamicShadowProjector
{
    public class ShadowTextureRenderer : MonoBehaviour
    {
        public enum BlurFilter { Gaussian }

        /// <summary>tap: the number of samples (3, 5 or 7); offset: the sample distances in texels
        /// (x, y, z for the 1st to 3rd pair); weight: x for the centre, y, z, w for each pair.</summary>
        public struct BlurParam
        {
            public int tap;
            public Vector4 offset;
            public Vector4 weight;
        }

        public int textureWidth;
        public int textureHeight;

        /// <summary>
        /// A Gaussian kernel whose sigma is half of blurSize (in texels), sampled at the centre and up
        /// to 3 texels on each side; the weights add up to 1. Example: blurSize 1 gives 3 taps.
        /// </summary>
        public static BlurParam GetBlurParam(float blurSize, BlurFilter filter)
        {
            int pairs = Mathf.Clamp(Mathf.CeilToInt(blurSize), 1, 3);
            float sigma = Mathf.Max(blurSize * 0.5f, 0.01f);
            float[] w = new float[4];
            float sum = 0f;
            for (int i = 0; i <= pairs; i++)
            {
                w[i] = Mathf.Exp(-(i * i) / (2f * sigma * sigma));
                sum += i == 0 ? w[i] : 2f * w[i];
            }
            BlurParam param = new BlurParam();
            param.tap = 2 * pairs + 1;
            param.offset = new Vector4(1, pairs > 1 ? 2 : 0, pairs > 2 ? 3 : 0, 0);
            param.weight = new Vector4(w[0] / sum, w[1] / sum, w[2] / sum, w[3] / sum);
            return param;
        }
    }

    /// <summary>A shader that shadow casters are drawn with.</summary>
    public class ReplacementShader
    {
        public Shader shader;
    }

    /// <summary>Draws target and its children into the shadow texture; the stand-in draws nothing.</summary>
    public class DrawTargetObject : MonoBehaviour
    {
        public Transform target;
        public ReplacementShader shadowShader = new ReplacementShader();
        public ReplacementShader[] replacementShaders = new ReplacementShader[0];

        public void SetCommandBufferDirty() { }
    }

    /// <summary>The stand-in allocates no shadow textures, so the pool holds none.</summary>
    public static class RenderTexturePool
    {
        public static void Clear() { }
    }

    /// <summary>The stand-in records no command buffers, so the pool holds none.</summary>
    public static class CommandBufferPool
    {
        public static void Clear() { }
    }
}
