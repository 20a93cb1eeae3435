/*
 * Plays a VIP level-up cut scene. SetCutScenePageData compares the powers of the before and after
 * levels. New or improved powers come first in InfoList and are counted in NewVipPowerCount; the
 * rest of the before-level powers follow. Co_ShowCutScene shows the ribbon and effects, blocks
 * skipping for one real-time second, and then releases input. OnDisable stops the effects.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2;


public class CutSceneVIPLevelUp : CutScenePageWindow<CutSceneVIPLevelUp>
{
	Fx mFrontFx;
	Fx mBackFx;
	Fx mLeftFx;
	Fx mRightFx;

	public List<VipSystem.VipPowerInfo> InfoList = new List<VipSystem.VipPowerInfo>();
	public int NewVipPowerCount { get; private set; }


	public class CutSceneData : CutScenePageData
	{
		public M2Int BeforeLevel;
		public M2Int AfterLevel;

		public CutSceneData(int beforeLevel, int afterLevel)
			: base(UIPageKind.CutScene_VIPLevelUp)
		{
			BeforeLevel = (M2Int)beforeLevel;
			AfterLevel = (M2Int)afterLevel;
		}
	}

	public override UIPageKind GetPageKind() { return UIPageKind.CutScene_VIPLevelUp; }
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return OnClickClose;
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.CUTSCENE_VIP_LEVEL_UP_TITLE, StringType.UI, true);
		}
	}

	public UIPanel Panel;
	public GameObject Ribbon;
	public UILabel RibbonTitle;
	public UIVipMark VipMark;
	public GameObject InfoRoot;
	public UIRecyclingContent InfoContent;

	/// <summary>
	/// The ribbon and the info list stay hidden until Co_ShowCutScene shows them.
	/// </summary>
	void OnEnable()
	{
		Ribbon.SetActive(false);
		InfoRoot.SetActive(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		Ribbon.SetActive(false);

		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mBackFx);
		Fx.StopImmediately(ref mLeftFx);
		Fx.StopImmediately(ref mRightFx);
	}

    protected override void SetCutScenePageData(CutScenePageData data)
	{
		CutSceneData cutSceneData = data as CutSceneData;

		// Reset on each call so that powers from an earlier showing do not carry over.
		InfoList.Clear();
		NewVipPowerCount = 0;

		// A level that lists the same power type twice makes Dictionary.Add throw.
		var beforeInfoDic = new Dictionary<VIPPowerType, VipSystem.VipPowerInfo>(new VIPPowerTypeComparer());
		int beforeLevel = (int)cutSceneData.BeforeLevel;
		int beforePowerCount = VipSystem.Instance.GetVipPowerCount(beforeLevel);
		for (int i = 0; i < beforePowerCount; ++i)
		{
			var info = VipSystem.Instance.GetVipPowerInfoByIndex(beforeLevel, i);
			beforeInfoDic.Add(info.Type, info);
		}

		var afterInfoDic = new Dictionary<VIPPowerType, VipSystem.VipPowerInfo>(new VIPPowerTypeComparer());
		int afterLevel = (int)cutSceneData.AfterLevel;
		int afterPowerCount = VipSystem.Instance.GetVipPowerCount(afterLevel);
		// Example: before {A:1, B:2} and after {A:2, B:2, C:1}. A improved and C is new, so both
		// go to afterInfoDic and A leaves beforeInfoDic. B is unchanged and stays in beforeInfoDic
		// with its before-level value.
		for (int i = 0; i < afterPowerCount; ++i)
		{
			var info = VipSystem.Instance.GetVipPowerInfoByIndex(afterLevel, i);
			VipSystem.VipPowerInfo beforeInfo = null;
			
			// 기존것.
			if(beforeInfoDic.TryGetValue(info.Type, out beforeInfo))
			{
				// 개선된거.
				if(info.Value > beforeInfo.Value)
				{
					afterInfoDic.Add(info.Type, info);
					beforeInfoDic.Remove(info.Type);
				}
			}
			else
			{
				afterInfoDic.Add(info.Type, info);
			}
		}

		// In the example the count is 2, and InfoList holds A and C and then B. The order inside
		// each group follows dictionary enumeration.
		NewVipPowerCount = afterInfoDic.Count;
		foreach(var kv in afterInfoDic)
		{
			InfoList.Add(kv.Value);
		}

		foreach(var kv in beforeInfoDic)
		{
			InfoList.Add(kv.Value);
		}

		VipMark.SetVipMark(afterLevel);
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		// Skipping stays blocked until the one-second real-time wait below has passed.
		CanSkip = false;
		Ribbon.SetActive(true);
		RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_LEVELUP_LABEL, StringType.UI, true);

		mFrontFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Front", new Vector3(-1000, -1000), FxUsage.CutScene);
		// The back effect sits 0.5 units above the front effect. The two line effects sit 1.2
		// units to each side and move in mirrored x directions.
		mBackFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Back", new Vector3(-1000, -999.5f), FxUsage.CutScene);
		mLeftFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-1001.2f, -1000), FxUsage.CutScene);
		mRightFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-998.8f, -1000), FxUsage.CutScene);

		mLeftFx.SetSpeed(new Vector3(+1.0f, 0.5f, 0.0f));
		mRightFx.SetSpeed(new Vector3(-1.0f, 0.5f, 0.0f));

		// The back and line effects are ordered behind this page's panel; the front effect is not.
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mBackFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mLeftFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mRightFx.gameObject, false);

		InfoRoot.SetActive(true);
		InfoContent.SortAlphabetically();

		yield return new WaitForSecondsRealtime(1.0f);

		CanSkip = true;

		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();
	}
}
