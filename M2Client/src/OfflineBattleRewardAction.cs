/*
 * Shows the offline battle reward when the player holds a reward packet and no tutorial is
 * running. On the too-short-time error, Action clears the packet and shows only a dialog.
 * Otherwise it pushes the reward page, queues level-up cut-scene notifications for the PC and the
 * NPC whose levels rose, and then shows either a not-enough-time dialog or a faction-specific
 * message from the table. IsComplete waits until both the reward page and any system dialog are
 * closed.
 */
using UnityEngine;
using M2;

public class OfflineBattleRewardAction : BaseAction
{
	//액션이 실행 될 수 있는지 여부 판단
	public override bool CanPlayAction()
	{
		//튜토리얼 도중에는 실행 X
		if( GameManager.Instance.TutorialSystem.IsPlayingTutorial() )
			return false;

        return( Player.Instance.OfflineBattleRewardPacket != null );
	}

    void ShowOfflineBattleReward()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_OfflineBattleReward, new PageOfflineBattleReward.PageData());

        // A PcDbId of 0 skips the PC part; otherwise a cut-scene entry is queued only when the
        // current level is above BeforePcLevel.
        if (Player.Instance.OfflineBattleRewardPacket.PcDbId != 0)
        {
            M2Client.PcClassData pc_class_data = Player.Instance.GetPcClassDataByDbId(Player.Instance.OfflineBattleRewardPacket.PcDbId);
            if (pc_class_data.Level > Player.Instance.OfflineBattleRewardPacket.BeforePcLevel)
            {
                // 레벨, 경험치, 등급 (등급에 따른 한계 레벨+계승 유무에 따른 한계 레벨), SCloneClass_Base(Clone)
                M2Client.BaseClassData before_data = pc_class_data.Clone() as M2Client.BaseClassData;
                // The level-up data pairs the before level and exp from the packet with the
                // current grade; the PC path passes 0 where the NPC path passes
                // GetBreakLimitLevel().
                M2Client.ClassLevelUpData cldd = new M2Client.ClassLevelUpData(Player.Instance.OfflineBattleRewardPacket.BeforePcLevel, Player.Instance.OfflineBattleRewardPacket.BeforePcExp, pc_class_data.Grade, 0, pc_class_data);
                CutSceneClassUp.CutSceneNpcData notify_Npc_Data = new CutSceneClassUp.CutSceneNpcData(cldd, before_data, CutSceneClassUp.CLASS_UP_TYPE.LEVEL);
                NotifyMgr.Instance.AddNotifyData(notify_Npc_Data);

                // 스킬 new 표시 체크
                Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId(pc_class_data.ClassId, true);
            }
        }

        if (Player.Instance.OfflineBattleRewardPacket.NpcDbId != 0)
        {
            // This path mirrors the PC path but compares against BeforeNpcLevel, and it marks new
            // skills by the NPC db id rather than by class id.
            M2Client.NpcClassData npc_class_data = Player.Instance.GetNpcClassData(Player.Instance.OfflineBattleRewardPacket.NpcDbId);
            if (npc_class_data.Level > Player.Instance.OfflineBattleRewardPacket.BeforeNpcLevel)
            {
                M2Client.PcClassData before_npc_data = npc_class_data.Clone() as M2Client.PcClassData;
                M2Client.ClassLevelUpData cldd = new M2Client.ClassLevelUpData(Player.Instance.OfflineBattleRewardPacket.BeforeNpcLevel, Player.Instance.OfflineBattleRewardPacket.BeforeNpcExp, npc_class_data.Grade, npc_class_data.GetBreakLimitLevel(), npc_class_data);
                CutSceneClassUp.CutSceneNpcData notify_Npc_Data = new CutSceneClassUp.CutSceneNpcData(cldd, before_npc_data, CutSceneClassUp.CLASS_UP_TYPE.LEVEL);
                NotifyMgr.Instance.AddNotifyData(notify_Npc_Data);

                // 스킬 new 표시 체크
                Player.Instance.UpdateNpcClassAcquireSkillNewMark((M2Int64)Player.Instance.OfflineBattleRewardPacket.NpcDbId, true);
            }
        }
    }

    public override void Action()
	{
        if (Player.Instance.IsOfflineBattleRewardDataEnable())
        {
            if (Player.Instance.OfflineBattleRewardPacket.ErrorCode == SytaVia.ContentsErrorCode.OFFLINE_BATTLE_FINISH_TOO_SHORT_TIME)
            {
                // Clearing the packet makes CanPlayAction false afterwards, so this dialog is the
                // whole outcome and the reward page is never pushed.
                Player.Instance.OfflineBattleRewardPacket = null;
                SystemDialogData.Create(M2StrID.OFFLINE_BATTLE_FINISH_TOO_SHORT_TIME, DialogButtonType.ONE_BUTTON).Show();
                return;
            }
             
            // The page is pushed and the notifications queued before either dialog below is
            // created, so both error-free paths show the reward page as well.
            ShowOfflineBattleReward();

            //  시간량이 적었을때
            if (Player.Instance.OfflineBattleRewardPacket.ErrorCode == SytaVia.ContentsErrorCode.OFFLINE_BATTLE_FINISH_NOT_ENOUGH_TIME)
            {
                SystemDialogData.Create(M2StrID.OFFLINE_BATTLE_FINISH_NOT_ENOUGH_TIME, DialogButtonType.ONE_BUTTON).Show();
            }
            else //우편 전송 필요하다면 사유 시스템 메시지 출력
            {
                int Id = Player.Instance.OfflineBattleRewardPacket.MessageId;

                // MessageId selects a row of the offline battle message table; the celestial text
                // is the default, and only the DEMONIC faction switches to the demonic text.
                Stage_Offline_Battle_Event_Message_Data RewardData = M2TableDB.Stage_Offline_Battle_Event_Message.GetDataByID(Id);

                string RewardMessage = RewardData.STRING_CELESTIAL;
                if (Player.Instance.Faction == SytaVia.Faction.DEMONIC)
                {
                    RewardMessage = RewardData.STRING_DEMONIC;
                }

                SystemDialogData.Create(M2Util.OutputString(RewardMessage, StringType.NORMAL), DialogButtonType.ONE_BUTTON).Show();
            }
        }
    }

	//액션이 종료되었는지 여부 판단
	public override bool IsComplete()
	{
        // Both conditions must hold, so the action keeps running while the reward page or any
        // system dialog, including those opened by Action, is still open.
        return( !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_OfflineBattleReward) && (PageSystem.Instance.IsShowSystemDialog() == false) );
	}

	public override GameObject GetActionPageObject()
	{
		return null;
	}
}
