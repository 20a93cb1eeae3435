/*
 * Base for character systems that drive a Unity Animator through thin wrappers. InitComponent must
 * run before anything else, because every helper dereferences the mAnimator it fetches. The state
 * and parameter wrappers first check IsValidAnimatorController. Calls made before a controller is
 * assigned, while the Animator is disabled, or before it is initialized are therefore dropped, and
 * the getters return false or 0. Rebind and UpdateAnimator skip that check.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseAnimationSystem : CharacterSystemBase
{
	protected Animator mAnimator;
	protected AnimatorOverrideController mAnimatorOverrideController;

	public Animator Animator { get { return mAnimator; } }

	public override void InitComponent()
	{
		base.InitComponent();
		mAnimator = this.gameObject.SafeGetComponent<Animator>();
	}

	/// <summary>
	/// The Animator counts as usable only when a controller is assigned and the Animator is both
	/// enabled and initialized.
	/// </summary>
	protected bool IsValidAnimatorController()
	{
		if (mAnimator.runtimeAnimatorController == null) {
			return false;
		}

		return mAnimator.enabled && mAnimator.isInitialized;
	}

	protected void UpdateAnimator(float deltaTime)
	{
		mAnimator.Update(deltaTime);
	}

	protected void Play(int stateNameHash, int layer, float normalizedTime)
	{
		if (IsValidAnimatorController()) {
			mAnimator.Play(stateNameHash, layer, normalizedTime);
		}
	}

	// 트리거 설정
	protected void SetTrigger(string triggerName)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetTrigger(triggerName);
		}
	}

	protected void SetTrigger(int triggerId)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetTrigger(triggerId);
		}
	}

	protected void ResetTrigger(string triggerName)
	{
		if (IsValidAnimatorController()) {
			mAnimator.ResetTrigger(triggerName);
		}
	}

	protected void ResetTrigger(int triggerId)
	{
		if (IsValidAnimatorController()) {
			mAnimator.ResetTrigger(triggerId);
		}
	}

	// 인터져 설정
	protected void SetInteger(string intergerName, int value)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetInteger(intergerName, value);
		}
	}

	/// <summary>
	/// Returns false when the Animator is not usable, so the caller cannot tell that case apart
	/// from a parameter that is actually false.
	/// </summary>
	protected bool GetBool(int boolId)
	{
		if (IsValidAnimatorController())
		{
            return (mAnimator.GetBool(boolId));
		}
        
        return (false);
	}

	protected void SetBool(string boolName, bool value)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetBool(boolName, value);
		}
	}

	protected void SetBool(int boolId, bool value)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetBool(boolId, value);
		}
	}

	/// <summary>
	/// Returns 0 when the Animator is not usable, which looks the same as a real 0 value.
	/// </summary>
	protected float GetFloat(int floatId)
	{
		if (IsValidAnimatorController()) {
			return mAnimator.GetFloat(floatId);
		}

        return (0.0f);
	}

	protected void SetFloat(int floatId, float value)
	{
		if (IsValidAnimatorController()) {
			mAnimator.SetFloat(floatId, value);
		}
	}

	public void Rebind()
	{
		mAnimator.Rebind();
	}

	/// <summary>
	/// The table is passed by ref so a null table can be created here and handed back to the
	/// caller. An existing name is replaced, unlike AnimationClipControlSystem.AddAnimationClip,
	/// which keeps the first clip unless told to overwrite.
	/// </summary>
	protected void AddAnimationClip(ref Dictionary<string, AnimationClip> table, string name, AnimationClip clip)
	{
		if (table == null) {
			table = new Dictionary<string, AnimationClip>();
		}

		table[name] = clip;
	}
}
