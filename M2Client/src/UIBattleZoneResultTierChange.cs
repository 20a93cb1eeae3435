/*
 * Shows the PvP tier change banner after a battle. Initialze records the party's stage, spot and
 * stage type along with the tier result. It maps the stage type to a rank tab and subtab for the
 * tier label, then sets the text and background color for a change up or down. Co_Effect focuses
 * the result root for two seconds and does nothing when the tier is unchanged.
 */
using SytaVia;
using UnityEngine;
using System.Collections;

public class UIBattleZoneResultTierChange : MonoBehaviour {
	[System.NonSerialized] public int ResultStageId;
	[System.NonSerialized] public int ResultSpotId;
	[System.NonSerialized] public StageType ResultStageType;

	public UIWidget ResultRoot;
	public UISprite Background;
	public UILabel ResultLabel;

	TierChangeType mTierChange;
	int mTier;

	public void Initialze() {
		ResultStageId = Player.Instance.CurrentPartyStageId;
		ResultSpotId = Player.Instance.CurrentPartySpotId;
		ResultStageType = Player.Instance.CurrentStageType;

		mTierChange = GBattleZoneHelper.BattleResultData.MyTierChange;
		mTier = GBattleZoneHelper.BattleResultData.MyTier;

		RankTabType tabType = RankTabType.COMPETITION;
		RankSubTabType subTabType = RankSubTabType.PVP_1VS1;
		// Stage types other than these three keep the competition / 1vs1 defaults.
		switch(ResultStageType) {
		case StageType.ARENA:
			tabType = RankTabType.COMPETITION;
			subTabType = RankSubTabType.PVP_1VS1;
			break;
		case StageType.ARENA_3VS3:
			tabType = RankTabType.COMPETITION;
			subTabType = RankSubTabType.PVP_3VS3;
			break;
		case StageType.TOWN_BATTLE:
			tabType = RankTabType.TOWN_BATTLE;
			subTabType = RankSubTabType.ALL;
			break;
		}

		// Any change other than Up or Down leaves the label and background as they were.
		if(mTierChange == TierChangeType.Up) {
			ResultLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_RESULT_TIER_CHANGE_UP, GUIHelper.GetPvpTierLabel(mTier, tabType, subTabType));
			Background.color = GUIColor.SCENARIO_CLEAR_COLOR;
		} else if(mTierChange == TierChangeType.Down) {
			ResultLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_RESULT_TIER_CHANGE_DOWN, GUIHelper.GetPvpTierLabel(mTier, tabType, subTabType));
			Background.color = GUIColor.SCENARIO_DEFEAT_COLOR;
		}
	}

	public IEnumerator Co_Effect() {
		if(mTierChange == TierChangeType.NONE)
			yield break;

		string fxName = "UI_EFFECT@FOCUS_3";
		M2.UI.OnFocusFx(ResultRoot, fxName, true);
		// WaitForSeconds counts scaled time, so the focus lasts longer when timeScale is below 1.
		yield return new WaitForSeconds(2.0f);
		M2.UI.OffFocusFx();
	}
}
