/*
 * Plays the guild level-up cut scene. It shows the emblem, the name, and the level and experience
 * from before the level-up, then fills the experience bar once for each level passed until it
 * reaches the new level and experience. Skipping stays off until the whole animation and a final
 * one-second pause finish; after that, the input and ESC restrictions are lifted. The ribbon and
 * effects shown at the start are hidden and stopped when the page is disabled.
 */
using UnityEngine;
using System.Collections;
using M2;

public class CutSceneGuildLevelUp : CutScenePageWindow<CutSceneGuildLevelUp> {
	public class CutSceneData : CutScenePageData {
		public M2Client.GuildEmblem GuildEmblem;
		public string GuildName;
		public M2Short GuildLevelBefore;
		public M2Int GuildExpBefore;
		public M2Short GuildLevel;
		public M2Int GuildExp;

		public CutSceneData(M2Client.GuildEmblem guildEmblem, string guildName, M2Short guildLevelBefore, M2Int guildExpBefore, M2Short guildLevel, M2Int guildExp)
			: base(UIPageKind.CutScene_GuildLevelUp, true) {
				GuildEmblem			= guildEmblem;
				GuildName			= guildName;
				GuildLevelBefore	= guildLevelBefore;
				GuildExpBefore		= guildExpBefore;
				GuildLevel			= guildLevel;
				GuildExp			= guildExp;
			}
	}

	public UIPanel Panel;
	public GameObject Ribbon;
	public UILabel RibbonTitle;
	public UILabel LevelUpDesc;
	public UIGuildEmblem Emblem;
	public UILabel GuildName;
	public UILabel GuildLevel;
	public UISlider GuildExp;
	public UISlider GuildExpectExp;
	public UILabel GuildExpLabel;

	CutSceneData mData		 				= null;

	Fx mFrontFx				 				= null;
	Fx mLeftFx				 				= null;
	Fx mRightFx				 				= null;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_GuildLevelUp;
	}

	public override void OnPostEnable()
	{
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();

		Ribbon.SetActive(false);
		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mLeftFx);
		Fx.StopImmediately(ref mRightFx);
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return OnClickClose;
		}
	}

	public override string TitleLabelInfo {
		get {
			return M2Util.OutputString(M2StrID.GUILD_LEVEL_UP, StringType.UI, true);
		}
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData				= data as CutSceneData;
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		// Skipping stays off for the whole animation and is turned on only at the end of the
		// coroutine.
		CanSkip						= false;
		Ribbon.SetActive(true);
		RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_LEVELUP_LABEL, StringType.UI, true);
		mFrontFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Front", new Vector3(-1000f, -1000f), FxUsage.CutScene);
		mLeftFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-1001.2f, -1000f), FxUsage.CutScene);
		mRightFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-998.8f, -1000f), FxUsage.CutScene);
		mLeftFx.SetSpeed(new Vector3(1f, 0.5f, 0f));
		mRightFx.SetSpeed(new Vector3(-1f, 0.5f, 0f));
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mLeftFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mRightFx.gameObject, false);

		LevelUpDesc.text = M2Util.OutputStringFormat(M2StrID.GUILD_LEVEL_UP_DESC, mData.GuildLevel);
		Emblem.SetData(mData.GuildEmblem);
		GuildName.text = mData.GuildName;
		GuildLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mData.GuildLevelBefore);
		GuildExp.SetGuildExpProgress(mData.GuildLevelBefore, mData.GuildExpBefore);
		GuildExpLabel.SetGuildExpProgress(mData.GuildLevelBefore, mData.GuildExpBefore);

		yield return new WaitForSecondsRealtime(1f);

		// Exp 연출 시작
		GuildExpectExp.SafeSetActive(true);
		float ExpEffectDuration = 1f;
		// count is the number of levels gained, and one second is split over count+1 segments. For
		// example, going from level 3 to 5 gives count 2 and three segments of 1/3 s each, for
		// levels 3, 4 and 5. With no level gained, a single segment runs from the old experience
		// to the new one.
		int count = mData.GuildLevel - mData.GuildLevelBefore;
		float duration = ExpEffectDuration / (count+1);
		for(int i=0; i<=count; i++)
		{
			int level = mData.GuildLevelBefore + i;
			// The bar's maximum for each segment is the required experience of that segment's
			// level in the guild level table.
			int maxExp = (int)M2TableDB.Guild_Level.GetDataByLEVEL(level).REQUIRE_EXP;

			float from = 0f;
			float to = 1f;
			// 시작
			if(i == 0)
			{
				// Only the first segment starts at the experience held before the level-up; every
				// other segment starts empty.
				from = (int)mData.GuildExpBefore / (float)maxExp;
			}

			// 끝
			if(i == count)
			{
				// The last segment ends at the new experience as a whole percent, using integer
				// division. For example, 37 of 200 gives 3700/200 = 18, so to is 0.18. Every
				// earlier segment fills to 1.
				int per = Mathf.FloorToInt((int)mData.GuildExp *100 / maxExp);
				to = per * 0.01f;
			}
			// The expected-exp bar jumps straight to the segment's end while GuildExp tweens
			// there. The label counts the percent up over the same duration.
			GuildExp.value = from;
			GuildExpectExp.value = to;
			float formPercent = from * 100;
			float toPercent = to * 100;
			GuildLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, level);
			GuildExpLabel.UpdateValueByEffect((int)formPercent, (int)toPercent, false, duration, 0f, "{0}%", true);
			TweenSlider.Begin(GuildExp, duration, from, to);
			yield return new WaitForSecondsRealtime(duration);
		}

		GuildExpectExp.SafeSetActive(false);
		// Exp 성장 끝

		yield return new WaitForSecondsRealtime(1f);
		CanSkip = true;

		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();
	}
}
