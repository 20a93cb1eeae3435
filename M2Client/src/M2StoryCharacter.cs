/*
 * Drives a character shown in story dialogs. It is parented under a dialog root, turned to face a
 * camera, and framed by a photo camera setting. It plays emotion animations that were registered
 * beforehand, and it can be tinted through renderer blend colors. Emotions are collected with
 * ClearEmotionList and RegisterEmotion, then passed to the animation system by
 * InitRegisteredEmotionAnims. PrepareDialog has to run before the character is seen, because it
 * positions, activates and frames it.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public class M2StoryCharacter : M2CharacterBase
{
    #region [Public]

    public override M2ObjectType Type { get { return M2ObjectType.StoryCharacter; } }

    #endregion

    #region [Public : M2Object]

    /// <summary>
    /// The NavMeshAgent is disabled before base initialization, and MoveSystem's agent is disabled
    /// again afterwards. The effect is that a story character never moves by navigation.
    /// </summary>
    public override void InitComponent()
    {
        var agent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        if (agent != null)
            agent.enabled = false;
        base.InitComponent();
        mPhotoCameraSetting.Reset();
		MoveSystem.Agent.enabled = false;
    }

    public override void OnSpawn()
    {
    }

    public override void OnDespawn()
    {
        // Clears the parts state and turns combined parts off so the pooled object comes back
        // clean.
        PartsSystem.Reset();
        PartsSystem.EnableCombinedParts(false, false);
    }

    #endregion

    #region [Public : M2CharacterBase]

    public override void SetCombatType(CombatType combatType)
    {
        CombatType = combatType;
        // The story animation set is always loaded with CombatType.NONE, whatever type was stored.
        AnimSystem.InitAnimationControllerUI(BasicForm, CombatType.NONE, CharacterAnimationType.STORY);
        UpdateHeight();
    }

    #endregion

    #region [Ratio Part]

    public void ClearEmotionList()
    {
        mEmotions.Clear();
    }
    
    public void RegisterEmotion(string anim)
    {
        // Null or empty names are ignored and duplicates are kept once, so the list holds unique
        // names in the order they were first registered.
        if (string.IsNullOrEmpty(anim))
            return;
        if (mEmotions.Contains(anim) == false)
            mEmotions.Add(anim);
    }
    
    public void InitRegisteredEmotionAnims()
    {
        AnimSystem.InitEmotionAnim(mEmotions);
    }

    /// <summary>
    /// Returns without showing anything if camera is null. Otherwise it clears any dimming, moves
    /// the parts to layer, and parents the character under root. It then sets the world position to
    /// the origin and yaw to 180 + rotation degrees, and activates the object.
    /// </summary>
    public void PrepareDialog(Transform root, Camera camera, Transform cameraPivot, int layer, float rotation, PhotoCameraSetting defaultPhotoCameraSetting)
    {
        if (camera == null)
            return;
        ResetDimmed();
        PartsSystem.SetLayer(layer);
        transform.SetParent(root, false);
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.Euler(0, 180f + rotation, 0);
        transform.localScale = Vector3.one;
        gameObject.SetActive(true);
        // The framing is computed only while no setting is assigned, so the first call fixes it
        // and later calls reuse it. The character's own dialog setting wins over
        // defaultPhotoCameraSetting.
        if (mPhotoCameraSetting.Assigned == false)
        {
            var hasCustomSetting = CharacterInfo != null && CharacterInfo.DialogPhotoCameraSetting.Assigned;
            mPhotoCameraSetting = hasCustomSetting ? CharacterInfo.DialogPhotoCameraSetting : defaultPhotoCameraSetting;
			var rootBone = mPhotoCameraSetting.FindRootBone (gameObject);
			var hasRootBone = rootBone != null;
			if( hasRootBone ) {
				// The animation is reset before rootBone.position is read, so the offset is taken
				// from the reset pose. The root transform type is then cleared to None.
				AnimSystem.ResetAnimation ();
				mPhotoCameraSetting.Position += rootBone.position;
				mPhotoCameraSetting.PositionRoot = PhotoCameraSetting.TransformType.None;
			}
        }
		mPhotoCameraSetting.Apply(gameObject, cameraPivot, camera, 15);
    }

    public void PlayEmotion(string name)
    {
        if (AnimSystem.SetAction(name) == false)
            return;
    }

    public void PlayBaseMotion()
    {
        // Compares the current state on layer 0 with the hash of "Idle" and resets only when it
        // differs, so a running idle is not restarted.
        var state = AnimSystem.Animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
        if (state != Id_Base)
            AnimSystem.ResetAnimation();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetDimmed(Color color)
    {
        var renderers = GetComponentsInChildren<BaseRendererTag>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            // Only renderers that report blend color enabled receive the tint.
            if (renderers[i].EnableBlendColor(true))
                renderers[i].SetBlendColor(color, 0.01f);
        }
    }

    public void ResetDimmed()
    {
        var renderers = GetComponentsInChildren<BaseRendererTag>();
        for (int i = 0; i < renderers.Length; ++i)
            renderers[i].EnableBlendColor(false);
    }

    #endregion

    private PhotoCameraSetting mPhotoCameraSetting;
    
    private List<string> mEmotions = new List<string>();
    private readonly int Id_Base = Animator.StringToHash("Idle");
}
