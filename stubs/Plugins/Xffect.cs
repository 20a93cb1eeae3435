// Stand-in for the Xffect particle-effect plug-in (namespace Xft; XftTools stays in the client):
// XffectComponent, EffectLayer, VertexPool, XWeaponTrail and CompositeXffect keep their settings
// and play state (elapsed time, life time, fade-out, pause) and draw nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Xft
{
    public class XffectComponent : MonoBehaviour
    {
        static bool sGlobalPaused;

        /// <summary>Raised when GlobalPaused turns on.</summary>
        public static event Action GlobalPausedAction;

        public static bool GlobalPaused
        {
            get { return sGlobalPaused; }
            set
            {
                bool changed = value && !sGlobalPaused;
                sGlobalPaused = value;
                if (changed && GlobalPausedAction != null)
                    GlobalPausedAction();
            }
        }

        /// <summary>
        /// Seconds the effect lasts; 0 or less loops until stopped. An effect without layers has
        /// nothing to play and ends on its first update.
        /// </summary>
        public float LifeTime = -1f;
        public float FadeoutDuration;
        public float Scale = 1f;
        public bool AutoDestroy;
        public bool FrustumCulling;
        public bool EditView;
        public bool UpdateWhenOffScreen;
        public bool Paused;
        public bool AlwaysVisible;
        public bool TimeScaleEnabled;
        public AnimationCurve TimeScaleCurve;
        public bool IsVisibleByNature = true;
        public bool IsForcedInvisible;

        public List<EffectLayer> EffectLayerList = new List<EffectLayer>();

        public float ElapsedTime { get; private set; }
        public bool IsPlaying { get; private set; }

        float mFadeLeft = -1f;
        bool mInitialized;

        /// <summary>The life time, or 0 for a looping effect.</summary>
        public float OptimalLifeTime { get { return LifeTime > 0 ? LifeTime : 0f; } }

        public bool IsLoop() { return LifeTime <= 0; }

        public void InitVisibility()
        {
            IsVisibleByNature = true;
            IsForcedInvisible = false;
        }

        /// <summary>Gathers the layers below and rewinds to the start.</summary>
        public void Initialize()
        {
            EffectLayerList.Clear();
            EffectLayerList.AddRange(GetComponentsInChildren<EffectLayer>(true));
            foreach (EffectLayer layer in EffectLayerList)
                layer.Owner = this;
            ElapsedTime = 0f;
            mFadeLeft = -1f;
            mInitialized = true;
        }

        public void Active()
        {
            gameObject.SetActive(true);
            Restart();
        }

        public void DeActive()
        {
            IsPlaying = false;
            mFadeLeft = -1f;
            gameObject.SetActive(false);
        }

        /// <summary>Fades out over fadeTime seconds of play, then deactivates.</summary>
        public void StopSmoothly(float fadeTime)
        {
            if (fadeTime <= 0f)
                DeActive();
            else
                mFadeLeft = fadeTime;
        }

        /// <summary>Moves the effect on by deltaTime seconds.</summary>
        public void Advance(float deltaTime)
        {
            if (!mInitialized)
                Initialize();
            ElapsedTime += deltaTime;
            if (mFadeLeft >= 0f)
            {
                mFadeLeft -= deltaTime;
                if (mFadeLeft <= 0f)
                {
                    Finish();
                    return;
                }
            }
            if ((LifeTime > 0f && ElapsedTime >= LifeTime) || EffectLayerList.Count == 0)
                Finish();
        }

        /// <summary>The stand-in builds no meshes, so no mesh or vertex memory is held.</summary>
        public long GetMeshRuntimeMemorySize(bool logDetail) { return 0; }

        public long GetVertexPoolMemorySize() { return 0; }

        void Restart()
        {
            Initialize();
            IsPlaying = true;
        }

        void Finish()
        {
            if (AutoDestroy)
            {
                IsPlaying = false;
                Destroy(gameObject);
            }
            else
            {
                DeActive();
            }
        }

        void OnEnable()
        {
            Restart();
        }

        void OnDisable()
        {
            IsPlaying = false;
        }

        void Update()
        {
            if (!IsPlaying || Paused || sGlobalPaused)
                return;
            float scale = 1f;
            if (TimeScaleEnabled && TimeScaleCurve != null)
                scale = TimeScaleCurve.Evaluate(ElapsedTime);
            Advance(Time.deltaTime * scale);
        }
    }

    public class EffectLayer : MonoBehaviour
    {
        static readonly List<Material> sGpuUpdateMaterials = new List<Material>();

        public XffectComponent Owner;
        public Material Material;
        public float StartTime;
        public int EmitRate;
        public Transform GravityObject;
        public bool AlwaysSyncRotation;
        public bool UseGpuUpdate;
        public VertexPool Vertexpool;

        public float GpuUpdateEmitDuration;
        public float GpuUpdateEmitEndTime;
        public float GpuUpdateTimeScale;
        public float GpuUpdateCurveTimeScale;
        public float GpuUpdateMoveSpeedScale;
        public float GpuUpdateSpinSpeedScale;
        public float GpuUpdateScaleSpeedScale;
        public float GpuUpdateUseSpinCurve;
        public Vector4 GpuUpdateSpinCurveParam;
        public float GpuUpdateUseScaleCurve;
        public Vector4 GpuUpdateScaleXCurveParam;
        public Vector4 GpuUpdateScaleYCurveParam;
        public Vector4 GpuUpdateDragParam;
        public float GpuUpdateUvSpeedScale;
        public Texture2D GpuUpdateColorGradient;

        /// <summary>Seconds since this layer started within its owner's play.</summary>
        public float ElapsedTime { get { return Owner != null ? Owner.ElapsedTime - StartTime : 0f; } }

        /// <summary>Forgets the materials that layers updated on the GPU have registered.</summary>
        public static void ClearAllMaterialsForGpuUpdate()
        {
            sGpuUpdateMaterials.Clear();
        }

        /// <summary>
        /// The rotation that turns a quad under the given rotation to face the camera.
        /// </summary>
        public Matrix4x4 GetBillboardMatrix(Camera camera, Quaternion rotation)
        {
            return Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(rotation) * camera.transform.rotation, Vector3.one);
        }

        void OnEnable()
        {
            if (UseGpuUpdate && Material != null && !sGpuUpdateMaterials.Contains(Material))
                sGpuUpdateMaterials.Add(Material);
        }
    }

    /// <summary>The vertices a layer writes into a mesh; the stand-in writes none.</summary>
    public class VertexPool
    {
        public Mesh Mesh;
        public Material Material;

        public VertexPool(Mesh mesh, Material material)
        {
            Mesh = mesh;
            Material = material;
        }

        public void LateUpdate() { }
    }

    public class XWeaponTrail : MonoBehaviour
    {
        public float Scale = 1f;
        public Material MyMaterial;
        public Color MyColor = Color.white;
        public int MaxFrame;
        public int Granularity;
        public float Curviness;

        float mFadeLeft = -1f;

        public bool IsActiveAndUnstopped { get { return isActiveAndEnabled && mFadeLeft < 0f; } }

        public void Init()
        {
            mFadeLeft = -1f;
        }

        public void Activate()
        {
            mFadeLeft = -1f;
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            mFadeLeft = -1f;
            gameObject.SetActive(false);
        }

        public void Reset()
        {
            mFadeLeft = -1f;
        }

        /// <summary>Fades out over fadeTime seconds of UpdateTrail calls, then deactivates.</summary>
        public void StopSmoothly(float fadeTime)
        {
            if (fadeTime <= 0f)
                Deactivate();
            else
                mFadeLeft = fadeTime;
        }

        public void UpdateTrail()
        {
            if (mFadeLeft < 0f)
                return;
            mFadeLeft -= Time.deltaTime;
            if (mFadeLeft <= 0f)
                Deactivate();
        }
    }

    public class CompositeXffect : MonoBehaviour
    {
        public void Active()
        {
            gameObject.SetActive(true);
            foreach (XffectComponent xffect in GetComponentsInChildren<XffectComponent>(true))
                xffect.Active();
        }

        public void DeActive()
        {
            gameObject.SetActive(false);
        }
    }
}
