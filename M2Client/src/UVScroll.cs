/*
 * Scrolls a texture by rewriting the offset half of its _ST vector through a
 * MaterialPropertyBlock, without writing to the shared material. The scale is read from the shared
 * material, and the offset moves by Speed per second, advanced once per frame and wrapped at MaxX
 * and MaxY. ComponentEquals and GetComponentHashCode treat two instances as equal when Speed and
 * Name match, and RestoreComponent rebuilds one from those two values.
 */
using UnityEngine;

public class UVScroll : MonoBehaviour, ICombinableComponent, INeedUniqueMaterial
{
	Renderer mRenderer;
	public Vector2 Speed = Vector2.zero;
	public string Name = "_MainTex";
	
	MaterialPropertyBlock mMaterialPropertyBlock;
	int mPropertyId;
	bool mHasProperty;
	Vector4 mTexSt;
	
	public Vector2 Offset;
	int mLastFrame = -1;
	
	[HideInInspector]
    public float MaxX = 1;
    [HideInInspector]
    public float MaxY = 1;
    
    void Start()
    {
		mRenderer = GetComponent<Renderer>();
		mMaterialPropertyBlock = new MaterialPropertyBlock();
    	InitInternal();
    }
    
	void InitInternal()
	{
		// With Name set to _MainTex this targets _MainTex_ST, whose x and y hold tiling and whose
		// z and w hold the offset.
		mPropertyId = Shader.PropertyToID(Name + "_ST");
		mTexSt = new Vector4(1f, 1f, 0f, 0f);	// It's okay just assuming NO scale

		if (null != mRenderer)
		{
			var mat = mRenderer.sharedMaterial;
			if (null != mat)
			{
				mHasProperty = mat.HasProperty(mPropertyId);
				if (mHasProperty)
				{
					mTexSt = mat.GetVector(mPropertyId); // Nomally, ST = {1,1,0,0}.
				}
			}
		}

	}

    void OnValidate()
    {
    	InitInternal();
    }
	
    void OnWillRenderObject()
    {
		if (null == mRenderer || null == mMaterialPropertyBlock || false == mHasProperty)
			return;
			
        // Advanced once a frame, however many cameras draw the renderer.
        if (mLastFrame != Time.frameCount)
        {
            mLastFrame = Time.frameCount;
            Offset -= Speed * Time.deltaTime;
        }
        // C# remainder keeps the sign of the dividend, so with negative scrolling and MaxX 1, an
        // offset of −1.25 becomes −0.25.
        Offset.x %= MaxX;
        Offset.y %= MaxY;
		
		mTexSt.z = Offset.x;
		mTexSt.w = Offset.y;

		// Reading the current block first keeps any other properties already set on this renderer.
		mRenderer.GetPropertyBlock(mMaterialPropertyBlock);
		mMaterialPropertyBlock.SetVector(mPropertyId, mTexSt);   // To instancing support, I can not touch sharedMaterial
		mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
	}

	public void RestoreComponent(GameObject go)
	{
		var comp = go.AddComponent<UVScroll>();
		comp.Speed = Speed;
		comp.Name = Name;

		comp.InitInternal();
	}

	public int GetComponentHashCode()
	{
		return Speed.GetHashCode() ^ Name.GetHashCode();
	}
	public bool ComponentEquals(ICombinableComponent rhs)
	{
		UVScroll uvScroll = rhs as UVScroll;
		if (null == uvScroll)
			return false;

		return Speed.Equals(uvScroll.Speed) && Name.Equals(uvScroll.Name);
	}
}
