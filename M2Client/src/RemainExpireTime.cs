/*
 * Shows a countdown for a time-limited town set and reacts when it runs out. CheckExpireTown hides
 * the widget for sets without a period. Otherwise it starts a coroutine in which WairForTimeExpire
 * rewrites the label every frame until the player reports the period over. The town variant then
 * asks the server to check expiry and sends the answer through HandlePacket to the player's expire
 * list action. The shop variant just hides itself.
 */
using System.Collections;
using UnityEngine;

public class RemainExpireTime : MonoBehaviour
{
    public GameObject ExpireTimeBG;
    public UILabel Label;

    public enum Where { TOWN, SHOP }

    public void CheckExpireTown(Where where, int tableID)
    {
        SytaVia.InvenTownSetInfo townSetInfo = Player.Instance.GetTownSetInfoData(tableID);
        if (townSetInfo == null || townSetInfo.PeriodType == SytaVia.ItemPeriodType.NOPERIOD)
        {
            gameObject.SetActive(false);
            return;
        }

        // The object is activated before the coroutine starts because Unity cannot run coroutines
        // on an inactive object.
        gameObject.SetActive(true);

        if (gameObject.activeSelf)
        {
            if (where == Where.TOWN)
            {
                this.SafeCoroutine(SetRemainExpire(tableID));
            }
            else if (where == Where.SHOP)
            {
                this.SafeCoroutine(SetRemainExpireForShop(tableID));
            }
        }
    }

    IEnumerator SetRemainExpire(int tableID)
    {
        //<! 시간이 다 됐을 경우 서버에 패킷이 오기 떄문에 그걸 체크한다.
        yield return WairForTimeExpire(Label, tableID);

        // The check packet is sent only while the town map page is open and the expired set is the
        // one currently applied.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main && tableID == (int)Player.Instance.TownSetId)
        {
            Player.Instance.SendCheckExpireTownPacket(HandlePacket);
        }

        yield return null;
    }

    IEnumerator SetRemainExpireForShop(int tableID)
    {
        yield return WairForTimeExpire(Label, tableID);

        gameObject.SetActive(false);
    }

    IEnumerator WairForTimeExpire(UILabel label, int tableID)
    {
        ExpireTimeBG.gameObject.SetActive(false);
        while (!Player.Instance.IsOverTimePeriodTown(tableID))
        {
            System.TimeSpan remainTime = Player.Instance.GetTownRemainPeriodSecondTime(tableID);
            label.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_REMAIN_TIME_VALUE, remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
            yield return null;
        }

        // The loop stops before drawing an expired time, so the label is set to all zeros here and
        // the background is shown.
        label.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_REMAIN_TIME_VALUE, 0, 0, 0, 0);
        ExpireTimeBG.gameObject.SetActive(true);
    }

    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket RecvedPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        // Only expired town set notices in the result list trigger the expire list action; other
        // results are ignored.
        for (int i = 0; i < RecvedPacket.ResultList.Count; i++)
        {
            SytaVia.PacketBase packet = RecvedPacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_ExpiredTownSetNotiPacketId:
                    ExpiredTownSetNotiPacketHandler(RecvedPacket);
                    break;
            }
        }
    }

    void ExpiredTownSetNotiPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        Player.Instance.TownExpireListAction();
    }
}
