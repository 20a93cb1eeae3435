/*
 * Builds, for each original renderer material, a non-masked counterpart. For a mask-shader
 * material this is a new material on the shader from GraphicUtil.GetNonMaskedShader with the
 * original's properties copied; for any other material it is a plain copy. SetMaskValue switches
 * the renderer to a set built from OriginalMaterials when the value is positive, and to the
 * counterparts otherwise. In the masked state it writes _MaskValue, or scales _Transparency for
 * water shaders. IsMaskShader records which set is applied. Init must run before SetMaskValue or
 * ApplyVarColors, because both index NonMaskedMaterials by material slot. OnDestroy destroys the
 * counterparts.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 마스킹 적용 정보
/// </summary>
public class MaskRendererTag : BaseRendererTag
{
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    public Material[] NonMaskedMaterials;

    //--------------------------------------------------------------------------
    //  property
    //--------------------------------------------------------------------------
    /// <summary>
    /// 마스킹 쉐이더를 쓰고 있는지 여부
    /// </summary>
    public bool HasMaskShader
    {
        // True when at least one original material uses a mask shader; only Init assigns it.
        get;
        private set;
    }

    /// <summary>
    /// 마스킹 쉐이더 상태인지 여부
    /// </summary>
    public bool IsMaskShader
    {
        // Tracks whether the renderer currently holds the mask-capable set, so SetMaskValue swaps
        // material sets only on a change.
        get;
        private set;
    }

    /// <summary>
    /// Unity 기본 Water 쉐이더를 쓰고 있는지 여부
    /// </summary>
    public bool HasWaterShader
    {
        // Set in Init when a material that is not a mask shader is a water shader, which lets
        // SetMaskValue adjust its transparency.
        get;
        private set;
    }

    //--------------------------------------------------------------------------
    //  method
    //--------------------------------------------------------------------------
    /// <summary>
    /// 게임오브젝트 제거 시
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (NonMaskedMaterials != null)
        {
            for (int i = 0; i < NonMaskedMaterials.Length; ++i)
                GameObject.DestroyImmediate(NonMaskedMaterials[i]);

            NonMaskedMaterials = null;
        }
    }

    /// <summary>
    /// Property IDs are cached once for all instances; 0 marks them as not yet looked up.
    /// </summary>
    static private int mMaskValuePropertyId;
    static private int mTransparencyValuePropertyId;

    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (mMaskValuePropertyId == 0)
        {
            mMaskValuePropertyId = Shader.PropertyToID("_MaskValue");
            mTransparencyValuePropertyId = Shader.PropertyToID("_Transparency");
        }

        if (Renderer == null)
            return;

        // Index-aligned with OriginalMaterials; a slot stays null where the original material is
        // null.
        NonMaskedMaterials = new Material[OriginalMaterials.Length];

        HasMaskShader = false;
        IsMaskShader = false;
        for (int i = 0; i < OriginalMaterials.Length; ++i)
        {
            Material material = OriginalMaterials[i];
            if (material == null)
                continue;

            Material maskMat;
            if (GraphicUtil.IsMaskShader(material))
            {
                HasMaskShader = true;
                IsMaskShader = true;

                Shader nonMaskedShader = GraphicUtil.GetNonMaskedShader(material.shader);
                // The counterpart swaps only the shader and keeps every copied property value.
                maskMat = new Material(nonMaskedShader);
                maskMat.CopyPropertiesFromMaterial(material);
            }
            else
            {
                if (GraphicUtil.IsWaterShader(material))
                    HasWaterShader = true;

                maskMat = new Material(material);
            }

            //투명 쉐이더일 경우 render queue를 변경한다.
            if (material.shader.name.Contains("Transparent"))
            {
                material.renderQueue = (int)RenderQueue.Transparent;
            }

            // DontSave keeps these runtime materials out of saved scenes; OnDestroy releases them.
            maskMat.hideFlags = HideFlags.DontSave;

            NonMaskedMaterials[i] = maskMat;
        }
    }

    /// <summary>
    /// 원본 재질을 복구
    /// </summary>
    public override void RevertOriginalMaterials()
    {
        base.RevertOriginalMaterials();

        if (Renderer == null)
            return;

        // After the base restores the originals, the mask state matches whether any original is a
        // mask shader.
        IsMaskShader = HasMaskShader;
    }

    /// <summary>
    /// 마스크 값 설정
    /// </summary>
    public void SetMaskValue(float maskValue)
    {
        // Nothing can be masked or faded without a mask or water shader.
        if (!HasMaskShader && !HasWaterShader)
            return;

        //마스크 있는 쪽으로 전환
        if (maskValue > 0f)
        {
            if (IsMaskShader == false)
            {
                // The material set is rebuilt only on a switch into the masked state; later calls
                // just update values.
                SetRendererMaterials(BuildMaterialsWithAdditional(OriginalMaterials, -1));
                IsMaskShader = true;
            }

            for (int i = 0; i < RendererMaterials.Length; ++i)
            {
                Material material = RendererMaterials[i];
                if (material == null)
                    continue;

                if (material.HasProperty(mMaskValuePropertyId))
                {
                    //마스크셰이더일 경우 마스크값 조정
                    material.SetFloat(mMaskValuePropertyId, maskValue);
                }
                else if (material.HasProperty(mTransparencyValuePropertyId))
                {
                    //물 셰이더일 경우 Transparency 값 조정
                    float orgTransparency = NonMaskedMaterials[i].GetFloat(mTransparencyValuePropertyId);
                    // Scales the transparency saved on the non-masked copy in the same slot. For
                    // example, 0.8 with maskValue 0.25 gives 0.6, and maskValue 1 gives 0.
                    float newTransparency = (1f - maskValue) * orgTransparency;
                    material.SetFloat(mTransparencyValuePropertyId, newTransparency);
                }
            }
        }
        //Non 마스크로 전환
        else
        {
            bool isMask = IsMaskShader;
            // The current state is taken from IsMaskShader or from the first shared material's
            // shader name.
            if (!isMask && Renderer != null && Renderer.sharedMaterial != null)
                isMask = Renderer.sharedMaterial.shader.name.Contains("Mask");

            // Switches to the non-masked counterparts only when the masked set is believed to be
            // applied.
            if (isMask)
            {
                SetRendererMaterials(BuildMaterialsWithAdditional(NonMaskedMaterials, -1));
                IsMaskShader = false;
            }
        }
    }

    /// <summary>
    /// VarColor를 각각의 재질에 적용한다.
    /// </summary>
    protected override void ApplyVarColors()
    {
        base.ApplyVarColors();

        if (Renderer == null)
            return;

        // Var colors also go to the counterparts, so the colors stay in place when the
        // counterparts are swapped in. The loop follows SharedMaterials.Length, so
        // NonMaskedMaterials must be at least that long.
        for (int i = 0; i < SharedMaterials.Length; ++i)
        {
            Material nonMaskedMaterial = NonMaskedMaterials[i];
            if (nonMaskedMaterial != null)
            {
                // Each property is checked, because a counterpart's shader may lack some of the
                // var-color properties.
                if (nonMaskedMaterial.HasProperty(mVarColor1PropertyId))
                    nonMaskedMaterial.SetColor(mVarColor1PropertyId, VarColor1);

                if (nonMaskedMaterial.HasProperty(mVarColor2PropertyId))
                    nonMaskedMaterial.SetColor(mVarColor2PropertyId, VarColor2);

                if (nonMaskedMaterial.HasProperty(mVarColor3PropertyId))
                    nonMaskedMaterial.SetColor(mVarColor3PropertyId, VarColor3);
            }
        }
    }
}
