/*
 * Decides when bingo event data needs work and, when it does, brings the bingo table up to date
 * before sending the server requests for bingo data and bingo quests. CanPlayAction stays false
 * during a tutorial and otherwise passes if any one of three staleness checks holds. Action runs
 * CheckBingoData at once when the table is current, or hands it to the table update as a callback.
 * IsComplete returns true at once, so the action never waits for the server's replies.
 */
using M2Share.Packet.CGPacket;
using M2Network;
using SytaVia;
using System;

public class BingoEventRefreshAction : BaseAction
{
    //액션이 실행 될 수 있는지 여부 판단
    public override bool CanPlayAction()
    {
        //튜토리얼 도중에는 실행 X
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
            return false;

        bool needUpdateTable = !TableDataMgr.Instance.IsLatestData(InfoTableType.BINGO_EVENT);
        bool needRequestBingoData = Player.Instance.NeedRequestBingoEventData();
        bool needRefreshBingoData = Player.Instance.NeedRefreshBingoEventData();

        return ( needUpdateTable || needRequestBingoData || needRefreshBingoData);
    }

    public override void Action()
    {
        if( TableDataMgr.Instance.IsLatestData(InfoTableType.BINGO_EVENT) == true )
        {
            CheckBingoData();
        }
        else
        {
            // CheckBingoData is passed as the callback, so the event-id update and the requests
            // are made from the table update rather than against the old table.
            TableDataMgr.Instance.UpdateInfoTable(InfoTableType.BINGO_EVENT, delegate
            {
                CheckBingoData();
            });
        }
    }

    void CheckBingoData()
    {
        if (Player.Instance.NeedRequestBingoEventData() == true )
        {
            Player.Instance.UpdateBingoEventId();

            // The two checks are separate: the data request goes out only when no bingo entries
            // are held, and the quest list request only when no bingo daily quest is counted, so
            // either can be skipped alone.
            if (Player.Instance.BingoDataList.Count == 0)
            {
                var packet = new CGBingoEventDataReqPacket();
                GGameServer.Instance.Send(packet);
            }

            if (Player.Instance.GetDailyQuestCount(QuestType.BINGO_EVENT) == 0)
            {
                var packet = new CGRequestBingoQuestListReqPacket();
                GGameServer.Instance.Send(packet);
            }
        }
        else if (Player.Instance.NeedRefreshBingoEventData() == true)
        {

            // On a refresh, cached bingo web textures are cleared and both requests are sent with
            // no further check, with EventId read after UpdateBingoEventId.
            Player.Instance.UpdateBingoEventId();
            GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.BingoEvent);

            var packet = new CGRefreshBingoEventDataReqPacket () { EventId = Player.Instance.BingoEventId };
            GGameServer.Instance.Send(packet);

            var packet2 = new CGRequestBingoQuestListReqPacket();
            GGameServer.Instance.Send(packet2);
        }
    }

    //액션이 종료되었는지 여부 판단
    public override bool IsComplete()
    {
        return true;
    }

    public override UnityEngine.GameObject GetActionPageObject()
    {
        return null;
    }
}
