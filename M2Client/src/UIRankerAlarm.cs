/*
 * Shows a timed popup for a ranker broadcast chat message. ShowRankerAlarm fills the labels and
 * class slot from the message, wires a detail button and activates the object, and a coroutine
 * then hides it once mHideTime has passed. The slot is taken from the UI pool on first use through
 * the Slot getter and returned through FreePool.
 */
using UnityEngine;
using System.Collections;

public class UIRankerAlarm : UseUIPool
{
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }

    private UISlot mSlot;
    /// <summary>
    /// Real-time deadline for hiding. Each ShowRankerAlarm call pushes it five seconds ahead, so an
    /// earlier coroutine that is still waiting sees the new value and keeps the popup up.
    /// </summary>
    private float mHideTime;

    public GameObject SlotRoot;
    public UILabel ContentName;
    public UILabel GuildName;
    public UILabel Desc;
    public UIEventListener DetailInfoListener;

    public override void SetPool()
    {
        UIMgr.Instance.SetPool(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    public void ShowRankerAlarm(SytaVia.ChatInfo info)
    {
        var pcDbId = info.SenderPcId;
        var alarmInfo = info.BroadCastObject as SytaVia.BroadCastProudRank;
        var rank = alarmInfo.Rank;
        // Without a rank, nothing is filled or shown.
        if (rank == null)
            return;

        ContentName.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_RANKER_ALARM_CONTENT_NAME_FORMAT, GetUserRankTypeName(rank.Type), rank.Rank);
        Slot.SetClassByPcClassId(info.ClassId, GM2DefineValue.GetGradeByLevel(info.Level), (int)info.Level, M2.Player.Instance.Attribute);

        if (string.IsNullOrEmpty(alarmInfo.GuildName))
            GuildName.text = string.Empty;
        else
            GuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, alarmInfo.GuildName);

        Desc.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_RANKER_ALARM_DESC_FORMAT, info.Sender);
        // The detail button is hidden when the sender is the local player. The handler is assigned
        // rather than added, so a click uses only the latest message's sender id.
        DetailInfoListener.gameObject.SetActive(pcDbId != Player.Instance.PcDbId);
        DetailInfoListener.onClick = ((obj) =>
        {
            OutpostController.Instance.TryShowDetailInfo(pcDbId);
            HideRankerAlarm();
        });

        gameObject.SetActive(true);

        mHideTime = Time.realtimeSinceStartup + 5.0f;
        this.SafeCoroutine(Co_ShowRankerAlarm());
    }

    public void HideRankerAlarm()
    {
        gameObject.SetActive(false);
    }

    private string GetUserRankTypeName(SytaVia.UserRankType type)
    {
        string codeStr = string.Format("CODE_PAGE_OUTPOST_RANKER_ALARM_CONTENT_NAME_{0}", type);
        return M2Util.OutputString(codeStr, StringType.UI);
    }

    private IEnumerator Co_ShowRankerAlarm()
    {
        yield return new WaitForSecondsRealtime(5.0f);
        while (Time.realtimeSinceStartup < mHideTime)
            yield return null;
        HideRankerAlarm();
        yield break;
    }
}
