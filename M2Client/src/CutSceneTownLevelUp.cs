/*
 * Plays the town level-up cut-scene from the TownLevelUpData stored by SetCutScenePageData, which
 * both the title and the show coroutine read. Enabling hides the ribbon and bundle, and the show
 * coroutine turns them on with three level-up effects. After one real second it allows skipping
 * and lifts the input and ESC limits. Disabling stops the effects, and the post-disable step may
 * run a tutorial check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;


/// <summary>
/// Shows the town level-up ribbon and bundle, holding off skips for the first second.
/// </summary>
public class CutSceneTownLevelUp : CutScenePageWindow<CutSceneTownLevelUp>
{
	M2Client.TownLevelUpData mData;
	Fx mFrontFx;
	Fx mLeftFx;
	Fx mRightFx;


	public class CutSceneData : CutScenePageData
	{
		public M2Client.TownLevelUpData Data;

		public CutSceneData(M2Client.TownLevelUpData data)
			: base(UIPageKind.CutScene_TownLevelUp)
		{
			MajorPriorityType = PriorityType.CUTSCENE_TOWN_LEVELUP_PRIORITY;
			Data = data;
		}
	}

	public override UIPageKind GetPageKind() { return UIPageKind.CutScene_TownLevelUp; }
	public override UIEventListener.VoidDelegate CloseCallback { get { return delegate (GameObject obj)
	{
		M2.UI.PopAdditivePage(GetPageKind());
	}; } }

	public override string TitleLabelInfo
	{
		get
		{
			return mData.TownName;
		}
	}

	public UIPanel Panel;
	public GameObject Ribbon;
	public UILabel RibbonTitle;
	public UITownLevelUpBundleData BundleData;

	void OnEnable()
	{
		// Both start hidden on each enable, so nothing shows until the show coroutine turns them
		// on.
		Ribbon.SetActive(false);
		BundleData.gameObject.SetActive(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		Ribbon.SetActive(false);

		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mLeftFx);
		Fx.StopImmediately(ref mRightFx);
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();

		// The tutorial check runs only outside a stage.
		if(WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.STAGE)
			GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

    protected override void SetCutScenePageData(CutScenePageData data)
	{
		// The page data must be this class's CutSceneData; any other type makes the cast null and
		// reading Data throw.
		mData = (data as CutSceneData).Data;
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		// Skipping is blocked until the one-second wait ends, so the ribbon and bundle cannot be
		// skipped at once.
		CanSkip = false;
		Ribbon.SetActive(true);
		RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_LEVELUP_LABEL, StringType.UI, true);

		mFrontFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Front", new Vector3(-1000, -1000), FxUsage.CutScene);
		// The two line effects start 1.2 units to either side of the front effect at (-1000,
		// -1000) and move toward each other in x while rising 0.5.
		mLeftFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-1001.2f, -1000), FxUsage.CutScene);
		mRightFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-998.8f, -1000), FxUsage.CutScene);

		mLeftFx.SetSpeed(new Vector3(+1.0f, 0.5f, 0.0f));
		mRightFx.SetSpeed(new Vector3(-1.0f, 0.5f, 0.0f));

		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mLeftFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mRightFx.gameObject, false);

		BundleData.gameObject.SetActive(true);
		BundleData.SetData(mData);

		// This is a realtime wait, so the one second holds even when Time.timeScale is changed.
		yield return new WaitForSecondsRealtime(1.0f);

		CanSkip = true;

		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();
	}
}
