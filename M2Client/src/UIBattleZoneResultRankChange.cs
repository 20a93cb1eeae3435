/*
 * Plays the rank change shown after a rank-rob battle. Initialze stops leftover effects, rewinds
 * the three tweens and fills MyRank with the before rank and EnemyRank with the after rank.
 * Co_Effect then moves the bundles, swaps the two ranks and plays two rank-up effects at MyRank's
 * position for two seconds. Initialze must run first, since Co_Effect reads the stored ranks and
 * the cached panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBattleZoneResultRankChange : MonoBehaviour
{
    #region Variables
    public UIRankRobChangeBundle MyRank;
    public UIRankRobChangeBundle EnemyRank;

    int mBeforeRank;
    int mAfterRank;

	// 내 랭킹 위치 변경시 연출
	public TweenPosition MyRankPositionTween;
	public TweenScale MyRankScaleTween;

	// 적 랭킹 위치 변경시 연출
	public TweenPosition EnemyPositionTween;

    Fx mFrontFx;
    Fx mBackFx;

	UIPanel mMyRankPanel;

    #endregion

    #region Functions
    public void Initialze()
    {
        Fx.StopImmediately(ref mFrontFx);
        Fx.StopImmediately(ref mBackFx);

        MyRankPositionTween.ResetToBeginning();
        MyRankPositionTween.enabled = false;

        MyRankScaleTween.ResetToBeginning();
        MyRankScaleTween.enabled = false;

        EnemyPositionTween.ResetToBeginning();
        EnemyPositionTween.enabled = false;

        mBeforeRank = GBattleZoneHelper.BattleResultData.RankRobBeforeRank;
        mAfterRank = GBattleZoneHelper.BattleResultData.RankRobAfterRank;

		// The panel is cached before the early returns below, so Co_Effect has a parent for its
		// effects even when no player data was found.
		mMyRankPanel = MyRank.GetComponentInParent<UIPanel>();

		List<M2Client.BattlePlayerInfo> playerInfoList = GPvpBattleHelper.GetMyTeamPlayerInfoList();

		if (playerInfoList.Count <= 0)
		{
			return;
		}

		MyRank.SetData(playerInfoList[0].SimplePcData, 0, mBeforeRank, 0);

        // A positive preset id means the opponent is a preset, so no player data is passed;
        // otherwise the first enemy player is used.
        if (GBattleZoneHelper.RankRobPresetId > 0)
        {
            EnemyRank.SetData(null, GBattleZoneHelper.RankRobPresetId, mAfterRank, Player.Instance.RankRobTargetRank);
        }
        else
        {
			playerInfoList = GPvpBattleHelper.GetEnemyPlayerInfoList();

			if (playerInfoList.Count <= 0)
			{
				return;
			}

			EnemyRank.SetData(playerInfoList[0].SimplePcData, 0, mAfterRank, Player.Instance.RankRobTargetRank);
        }
    }

    public IEnumerator Co_Effect()
    {
        // These waits use scaled time and so follow Time.timeScale.
        yield return new WaitForSeconds(2.0f);

        MyRankPositionTween.ResetToBeginning();
        MyRankPositionTween.PlayForward();

        MyRankScaleTween.ResetToBeginning();
        MyRankScaleTween.PlayForward();

        EnemyPositionTween.ResetToBeginning();
        EnemyPositionTween.PlayForward();

        yield return new WaitForSeconds(0.5f);

        // After the move the ranks swap: MyRank shows the after rank and EnemyRank the before
        // rank.
        MyRank.SetRank(mAfterRank, true);
        EnemyRank.SetRank(mBeforeRank, false);

        mFrontFx = Fx.CreateAndPlay("UI_EFFECT@RankUP_01", mMyRankPanel.transform, FxUsage.UI);
        mFrontFx.SetPosition(MyRank.gameObject.transform.position);
        mBackFx = Fx.CreateAndPlay("UI_EFFECT@RankUP_02", mMyRankPanel.transform, FxUsage.UI);
        mBackFx.SetPosition(MyRank.gameObject.transform.position);

        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mMyRankPanel, mBackFx.gameObject);
        yield return new WaitForSeconds(2.0f);

        Fx.StopImmediately(ref mFrontFx);
        Fx.StopImmediately(ref mBackFx);
    }

    #endregion
}
