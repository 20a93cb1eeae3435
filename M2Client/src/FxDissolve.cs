/*
 * Drives the dissolve shader on the BaseRendererTag components of the owning character or its
 * direct children. Play enables dissolve on each tag and stamps it with a fresh token object.
 * Update then raises the amount over Duration. If a tag's token no longer matches, another
 * dissolve has taken that tag, so this one stops. Stop resets only the tags that still hold its
 * own token, and it hides the character if HideCharacter is set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ForwardLight.shader 에서 사용하는 Dissolve Effect
/// </summary>
public class FxDissolve : FxMonoElement
{
	private class RendererInfo
	{
		public BaseRendererTag Tag;
		/// <summary>
		/// Token this instance placed on the tag in Play, and compared by reference to detect
		/// whether a later dissolve has taken the tag over.
		/// </summary>
		public object FxObject;
	}

	public float Duration = 1f;
	public Color EdgeColor = Color.white;
	[Range(0f, 1f)]
	public float EdgeAmount = 0.1f;
	public Texture2D MaskMap;
	public Texture2D EdgeMap;

	public bool UseAmountCurve;
	public AnimationCurve AmountCurve;

	public bool HideCharacter;
	public float ShadowFadeDuration = 1f;

	private float mElpasedTime;
	private List<RendererInfo> mRendererInfoList = new List<RendererInfo>(2); // {Head, Wings}
	private M2CharacterBase mCharacter;

	void OnDisable()
	{
		// Disabling the object restores the renderers immediately, so no tag is left dissolved.
		Stop(true);
	}

	void Update()
	{
		mElpasedTime += Time.deltaTime;

		if (Duration > 0)
		{
			float rate = mElpasedTime / Duration;
			// With Duration 1 and 0.25 s elapsed the rate is 0.25. That rate is either used
			// directly or remapped through AmountCurve.
			float amount = (UseAmountCurve) ? AmountCurve.Evaluate(rate) : rate;
			UpdateDissolve(amount);
		}
	}

	void UpdateDissolve(float amount)
	{
		for (int i = 0; i < mRendererInfoList.Count; ++i)
		{
			RendererInfo info = mRendererInfoList[i];
			if (info.Tag == null)
				continue;

			if (info.FxObject == null)
				continue;

			if (info.Tag.DissolveFxObject == info.FxObject)
			{
				info.Tag.SetDissolveAmount(amount);
			}
			else
			{
				// Stop also clears the list, so this loop ends after the first tag that has been
				// taken over.
				Stop(true);
			}
		}
	}

	#region FxMonoElement

	public override void Init(Fx fx)
	{
		mRendererInfoList.Clear();

		if (fx.Object != null)
		{
			Transform tm = fx.Object.transform;
			BaseRendererTag[] tags = tm.GetComponentsInChildren<BaseRendererTag>();

			for (int i = 0; i < tags.Length; ++i)
			{
				var tag = tags[i];

				// Only tags on the character itself or on its direct children take part; deeper
				// tags are skipped.
				if (tag.transform != tm && tag.transform.parent != tm)
					continue;

				RendererInfo info = new RendererInfo {
					Tag = tag,
					FxObject = null,
				};

				mRendererInfoList.Add(info);
			}
		}

		mCharacter = fx.Object as M2CharacterBase;
	}

	public override void Play(Transform targetTm)
	{
		mElpasedTime = 0f;

		for (int i = 0; i < mRendererInfoList.Count; ++i)
		{
			RendererInfo info = mRendererInfoList[i];
			if (info.Tag == null)
				continue;

			bool success = info.Tag.EnableDissolve(true);
			// Tags that cannot enable dissolve get no token, so Update and Stop skip them.
			if (success == false)
				continue;

			info.Tag.SetDissolveProperties(MaskMap, EdgeMap, EdgeAmount, EdgeColor);
			info.Tag.DissolveFxObject = new object();
			info.FxObject = info.Tag.DissolveFxObject;
		}
		UpdateDissolve(0f);

		if (HideCharacter && mCharacter != null)
		{
			mCharacter.SetShadowVisible(false, ShadowFadeDuration);
			mCharacter.SetXffectVisible(false, ShadowFadeDuration);
		}
	}

	public override void Stop(bool immediately)
	{
		// Setting the elapsed time to Duration makes Alive false immediately.
		mElpasedTime = Duration;

		for (int i = 0; i < mRendererInfoList.Count; ++i)
		{
			RendererInfo info = mRendererInfoList[i];
			if (info.Tag == null)
				continue;

			if (info.FxObject == null)
				continue;

			if (info.Tag.DissolveFxObject == info.FxObject)
			{
				info.Tag.EnableDissolve(false);
				info.Tag.SetDissolveProperties(null, null, 0f, Color.clear);
				info.Tag.SetDissolveAmount(0f);
				info.Tag.DissolveFxObject = null;
			}
		}
		mRendererInfoList.Clear();

		if (HideCharacter && mCharacter != null)
		{
			// With HideCharacter set, the character stays hidden after the dissolve ends.
			mCharacter.SetVisible(false, false);
		}
		mCharacter = null;
	}

	public override bool Loop
	{
		get { return false; }
		set { }
	}

	public override bool Alive
	{
		get { return mElpasedTime < Duration; }
	}

	#endregion
}
