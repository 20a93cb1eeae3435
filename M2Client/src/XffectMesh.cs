/*
 * Draws one effect layer through a mesh and renderer that it builds itself. The vertices are
 * either updated on the CPU or driven on the GPU by shader parameters. Create parents the object,
 * builds a mesh with DontSave, wraps it in a VertexPool, adds a shadowless MeshRenderer and then
 * runs Init. Each UpdateMesh call re-derives the local scale from the parent. In CPU mode it also
 * resets the pose and lets the pool flush vertices; in GPU mode it derives visibility from the
 * layer's timing instead. After SetupGpuUpdate succeeds, SetupGpuUpdateProperties fills a property
 * block, and OnWillRenderObject adds time and matrices to it for each camera before pushing it to
 * the renderer.
 */
using UnityEngine;


[ExecuteInEditMode]
public class XffectMesh : MonoBehaviour, IVisibilityControllable
{
    public Xft.VertexPool VertexPool { get; private set; }

	public MeshRenderer MeshRenderer { get; private set; }

	/// <summary>
	/// Both Create and UpdateMesh pass this value and the parent's lossyScale to VectorUtil.Divide
	/// to get localScale, so the mesh's size follows this value rather than the parent's scale.
	/// </summary>
	float mScale = 0f;
	public string MaterialName
    {
        get
        {
			// Returns null before Create has added a renderer, or when the renderer has no shared
			// material.
			if (MeshRenderer == null || MeshRenderer.sharedMaterial == null)
            {
                return null;
            }
			return MeshRenderer.sharedMaterial.name;
        }
    }

    public float Scale
    {
        get { return mScale; }
        set { mScale = value; }
    }


    bool mUseGpuUpdate = false;
    Xft.EffectLayer mEffectLayer = null;
    bool mVisibleByNature = true;
    bool mForcedInvisible = false;

    // materialpropertyblock
    MaterialPropertyBlock mMaterialProperties = null;
    /// <summary>
    /// These three are captured once in SetupGpuUpdate and reused by GetModelMatrix on every frame.
    /// </summary>
    Vector3 mMeshScale = new Vector3();
    Matrix4x4 mMeshScaleMat;
    Quaternion mInitialRotation;

    public bool IsVisibleCurrently { get { return mVisibleByNature && !mForcedInvisible; } }
	/// <summary>
	/// Both setters write MeshRenderer.enabled, so they need Create to have run first.
	/// </summary>
	public bool IsVisibleByNature
    {
        get { return mVisibleByNature; }
        set
        {
            mVisibleByNature = value;
			MeshRenderer.enabled = IsVisibleCurrently;
        }
    }
    public bool IsForcedInvisible
    {
        get { return mForcedInvisible; }
        set
        {
            mForcedInvisible = value;
            // check by nature
			MeshRenderer.enabled = IsVisibleCurrently;
        }
    }
    /// <summary>
    /// The field is written directly and the setter is then used, so the renderer's enabled state
    /// is refreshed once with both flags at their defaults, which leaves it enabled.
    /// </summary>
    public void InitVisibility()
    {
        // data sync
        mVisibleByNature = true;
        IsForcedInvisible = false;
    }

    /// <summary>
    /// These IDs are static and shared by all instances. A value of 0 means they are not resolved
    /// yet, and only mEmitDurationId is checked because the whole set is filled in one block.
    /// </summary>
    private static int mEmitDurationId = 0;
    private static int mEmitEndTimeId = 0;
    private static int mTimeScaleId = 0;
    private static int mTimeId = 0;
    private static int mCurveTimeScaleId = 0;
    private static int mMoveSpeedScaleId = 0;
    private static int mSpinSpeedScaleId = 0;
    private static int mScaleSpeedScaleId = 0;
    private static int mUseSpinCurveId = 0;
    private static int mSpinCurveParamId = 0;
    private static int mUseScaleCurveId = 0;
    private static int mScaleXCurveParamId = 0;
    private static int mScaleYCurveParamId = 0;
    private static int mDragParamId = 0;
    private static int mUvSpeedScaleId = 0;
    private static int mGradientTexId = 0;
    private static int mMatrixMvId;
    private static int mMatrixBillboardId;



    /// init some default values after instantiate
    void Init()
    {
        // gpu update
        mUseGpuUpdate = false;
        mEffectLayer = null;
		mMaterialProperties = null;
        
        this.InitVisibility();


        if (mEmitDurationId == 0)
        {
            mEmitDurationId = Shader.PropertyToID("Xft_EmitDuration");
            mEmitEndTimeId = Shader.PropertyToID("Xft_EmitEndTime");
            mTimeScaleId = Shader.PropertyToID("Xft_TimeScale");
            mTimeId = Shader.PropertyToID("Xft_Time");
            mCurveTimeScaleId = Shader.PropertyToID("Xft_CurveTimeScale");
            mMoveSpeedScaleId = Shader.PropertyToID("Xft_MoveSpeedScale");
            mSpinSpeedScaleId = Shader.PropertyToID("Xft_SpinSpeedScale");
            mScaleSpeedScaleId = Shader.PropertyToID("Xft_ScaleSpeedScale");
            mUseSpinCurveId = Shader.PropertyToID("Xft_UseSpinCurve");
            mSpinCurveParamId = Shader.PropertyToID("Xft_SpinCurveParam");
            mUseScaleCurveId = Shader.PropertyToID("Xft_UseScaleCurve");
            mScaleXCurveParamId = Shader.PropertyToID("Xft_ScaleXCurveParam");
            mScaleYCurveParamId = Shader.PropertyToID("Xft_ScaleYCurveParam");
            mDragParamId = Shader.PropertyToID("Xft_DragParam");
            mUvSpeedScaleId = Shader.PropertyToID("Xft_UvSpeedScale");
            mGradientTexId = Shader.PropertyToID("Xft_GradientTex");
            mMatrixMvId = Shader.PropertyToID("Xft_Matrix_MV");
            mMatrixBillboardId = Shader.PropertyToID("Xft_Matrix_Billboard");
        }

    }

    /// create by effect
    public  void Create(Transform parent, float scale, Material mat, bool useWith2dSprite, int sortingOrder = 0)
    {
        // The world pose is reset and the parent's scale is cancelled, so the mesh starts at the
        // origin with the requested scale.
        Transform T = this.transform;
        T.parent = parent;
        T.position = Vector3.zero;
        T.rotation = Quaternion.identity;
        Vector3 v3 = VectorUtil.Divide(1f, T.parent.lossyScale);
        T.localScale = v3 * scale;
        mScale = scale;

        MeshFilter MF = this.gameObject.AddComponent<MeshFilter>();

        Mesh mesh = null;
        mesh = new Mesh();
        // Because of DontSave the mesh is not kept with the scene, which is why OnDestroy frees it
        // explicitly.
        mesh.hideFlags = HideFlags.DontSave;
        mesh.name = this.name;

        MF.sharedMesh = mesh;
        // UpdateMesh later calls this pool's LateUpdate in CPU mode. SetupGpuUpdate hands the same
        // pool to the layer.
        VertexPool = new Xft.VertexPool(mesh, mat);


        MeshRenderer = this.gameObject.AddComponent<MeshRenderer>();
        this.MeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        this.MeshRenderer.receiveShadows = false;
        this.MeshRenderer.sharedMaterial = mat;

        // for 2dSprite
        if (useWith2dSprite)
        {
            // Setting a sorting layer and order lets the mesh be ordered against 2D sprites.
            this.MeshRenderer.sortingLayerName = "Default";
            this.MeshRenderer.sortingOrder = sortingOrder;
        }

        // Init runs last because InitVisibility writes MeshRenderer.enabled, which needs the
        // renderer added above.
        Init();


    }

	void OnDestroy()
	{
        MeshFilter MF = GetComponent<MeshFilter>();
        if (MF != null && MF.sharedMesh != null)
        {
            // Frees the mesh made in Create and clears the filter's reference to it.
            NGUITools.DestroyImmediate(MF.sharedMesh);
            MF.sharedMesh = null;
        }	
	}

    public void UpdateMesh()
    {
        if (MeshRenderer == null)
        {
            return;
        }
        // 强制设置mesh大小
        Transform transform = this.transform;
        // This is recomputed on every call, so a later change to the parent's scale does not
        // resize the mesh.
        Vector3 v3 =  VectorUtil.Divide(mScale, transform.parent.lossyScale);
        transform.localScale = v3;

        if (mUseGpuUpdate)
        {
            // The mesh counts as visible only if a layer is set, the layer has an Owner, and the
            // layer is active and enabled.
            this.mVisibleByNature = mEffectLayer != null && !(mEffectLayer.Owner == null || !mEffectLayer.isActiveAndEnabled);


            if (mVisibleByNature)
            {
                // A negative time means the layer has not started yet. For example, an ElapsedTime
                // of 0.2 and a StartTime of 0.5 give -0.3, which hides the mesh and returns.
                // shouldStop is always false, so only this start check can hide it. These writes
                // go to the field and do not change MeshRenderer.enabled.
                float currtime = mEffectLayer.Owner.ElapsedTime - mEffectLayer.StartTime;

                bool startUpdate = currtime < 0f;
                bool shouldStop = false;

                if (startUpdate || shouldStop)
                {
                    mVisibleByNature = false;
                    return;
                }
                else
                {
                    mVisibleByNature = true;
                }
            }
        }

        if (IsVisibleCurrently)
        {
            // Only the CPU path moves the transform and flushes vertices. The GPU path keeps the
            // pose fixed in SetupGpuUpdate and places the mesh through the MV matrix.
            if (!(mUseGpuUpdate))
            {
                transform.position = Vector3.zero;
                transform.rotation = Quaternion.identity;

                // lateUpdate顶点
                if (VertexPool != null)
                {
                    VertexPool.LateUpdate();
                }
            }
        }
	}

    public bool SetupGpuUpdate(Xft.EffectLayer layer)
    {
        // Returns false and stays in CPU mode when no layer is given or the layer does not use GPU
        // update.
        if (layer == null || !layer.UseGpuUpdate)
        {
            return false;
        }

        layer.Vertexpool = this.VertexPool;
        layer.transform.localScale = Vector3.one;
        // The local pose is zeroed before the rotation is read, so mInitialRotation equals the
        // parent's world rotation at this moment.
        this.transform.localPosition = Vector3.zero;
        this.transform.localRotation = Quaternion.identity;
        this.mMeshScale = this.transform.localScale;
        this.mMeshScaleMat = Matrix4x4.Scale(this.mMeshScale);
        this.mInitialRotation = this.transform.rotation;
        mUseGpuUpdate = true;
        mEffectLayer = layer;
		mMaterialProperties = new MaterialPropertyBlock();

        return true;
    }
    /// <summary>
    /// Does nothing unless SetupGpuUpdate succeeded. It copies the layer's per-layer parameters,
    /// which stay in the block until this is called again. Time and matrices are set separately for
    /// each render.
    /// </summary>
    public void SetupGpuUpdateProperties()
    {
        // 设置materialpropertyBlock
		if (mMaterialProperties != null)
		{
			mMaterialProperties.SetFloat(mEmitDurationId, mEffectLayer.GpuUpdateEmitDuration);
			mMaterialProperties.SetFloat(mEmitEndTimeId, mEffectLayer.GpuUpdateEmitEndTime);
			mMaterialProperties.SetFloat(mTimeScaleId, mEffectLayer.GpuUpdateTimeScale);
			mMaterialProperties.SetFloat(mCurveTimeScaleId, mEffectLayer.GpuUpdateCurveTimeScale);
			mMaterialProperties.SetFloat(mMoveSpeedScaleId, mEffectLayer.GpuUpdateMoveSpeedScale);
            mMaterialProperties.SetFloat(mSpinSpeedScaleId, mEffectLayer.GpuUpdateSpinSpeedScale);
            mMaterialProperties.SetFloat(mScaleSpeedScaleId, mEffectLayer.GpuUpdateScaleSpeedScale);
            mMaterialProperties.SetFloat(mUseSpinCurveId, mEffectLayer.GpuUpdateUseSpinCurve);
            mMaterialProperties.SetVector(mSpinCurveParamId, mEffectLayer.GpuUpdateSpinCurveParam);
            mMaterialProperties.SetFloat(mUseScaleCurveId, mEffectLayer.GpuUpdateUseScaleCurve);
            mMaterialProperties.SetVector(mScaleXCurveParamId, mEffectLayer.GpuUpdateScaleXCurveParam);
            mMaterialProperties.SetVector(mScaleYCurveParamId, mEffectLayer.GpuUpdateScaleYCurveParam);
            mMaterialProperties.SetVector(mDragParamId, mEffectLayer.GpuUpdateDragParam);
            mMaterialProperties.SetFloat(mUvSpeedScaleId, mEffectLayer.GpuUpdateUvSpeedScale);
			mMaterialProperties.SetTexture(mGradientTexId, mEffectLayer.GpuUpdateColorGradient);
		}
    }

    private void OnWillRenderObject()
    {
        if(mUseGpuUpdate && mMaterialProperties != null)
        {
            // Time is set on every render. The matrices are set only when there is a current
            // camera, but the block is pushed to the renderer in either case.
            mMaterialProperties.SetFloat(mTimeId, mEffectLayer.ElapsedTime);

            Camera cam = Camera.current;
            if (cam != null && MeshRenderer != null)
            {
                Quaternion rotation;
                Matrix4x4 model = GetModelMatrix(out rotation);
                Matrix4x4 view = cam.worldToCameraMatrix;
                // The model matrix is taken to camera space here, and the result goes into
                // Xft_Matrix_MV.
                Matrix4x4 MV = view * model;

                mMaterialProperties.SetMatrix(mMatrixMvId, MV);
                mMaterialProperties.SetMatrix(mMatrixBillboardId, mEffectLayer.GetBillboardMatrix(cam, rotation));
            }

            MeshRenderer.SetPropertyBlock(mMaterialProperties);
        }
    }

    private Matrix4x4 GetModelMatrix(out Quaternion rotation)
    {
        // Starts from the layer's local-to-world matrix and then appends the mesh's own rotation
        // and scale. The rotation it reports is passed on to GetBillboardMatrix.
        Matrix4x4 model = mEffectLayer.transform.localToWorldMatrix;
        
        // 只需要根据effect旋转进行调整
        // 旋转
        // 缩放
        if (!(mEffectLayer.AlwaysSyncRotation))
        {
            Quaternion invertRotation = Quaternion.Inverse(mEffectLayer.transform.rotation);
            // 总旋转
            Quaternion totalRotation = invertRotation * mInitialRotation;
            

            model *= Matrix4x4.TRS(Vector3.zero, totalRotation, this.mMeshScale);
            rotation = this.mInitialRotation;
        }
        else
        {
            // mesh 初始缩放
            model *= mMeshScaleMat;
            // When AlwaysSyncRotation is on, the mesh follows the layer's rotation, only the mesh
            // scale is appended, and the layer's current rotation is reported.
            rotation = mEffectLayer.transform.rotation;
        }

        return model;
    }
	
}
