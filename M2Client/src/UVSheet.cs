/*
 * Plays a sprite-sheet animation by stepping the named texture's offset through a grid of CX by CY
 * cells. The scale is fixed at one cell, and the values are written through a
 * MaterialPropertyBlock each time the object is about to render.
 */
using UnityEngine;

public class UVSheet : MonoBehaviour
{
    public string Name = "_MainTex";
    public int CX = 4;
    public int CY = 4;
    public float Speed = 1;

    Renderer mRenderer;
    MaterialPropertyBlock mMaterialPropertyBlock;
    int mPropertyId;
    Vector4 mTexSt;
    int mIndex = 0;

    void Start()
    {
        mRenderer = GetComponent<Renderer>();
        mMaterialPropertyBlock = new MaterialPropertyBlock();
        InitInternal();
    }

    void InitInternal()
    {
        mPropertyId = Shader.PropertyToID(Name + "_ST");
        mTexSt = new Vector4(1.0f / CX, 1.0f / CY, 0, 0);
    }

    void OnValidate()
    {
        InitInternal();
    }

    void OnWillRenderObject()
    {
        if (mRenderer == null || mMaterialPropertyBlock == null)
        {
            return;
        }
        int count = CX * CY;
        // The cell follows game time, not a counter. With Speed 2 and Time.time 3.7 the index is
        // 7, which in a 4x4 grid is column 3, row 1, offset (0.75, 0.25).
        mIndex = Mathf.FloorToInt(Speed * Time.time) % count;
        int x = mIndex % CX;
        int y = mIndex / CX;
        Vector2 offset = new Vector2((float)x / CX, (float)y / CY);
        mTexSt.z = offset.x;
        mTexSt.w = offset.y;
        mRenderer.GetPropertyBlock(mMaterialPropertyBlock);
        mMaterialPropertyBlock.SetVector(mPropertyId, mTexSt);
        mRenderer.SetPropertyBlock(mMaterialPropertyBlock);
    }
}
