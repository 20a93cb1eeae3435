/*
 * Builds a single list of the bonuses currently active, for display in a recycling list. The
 * entries come, in order, from the player's operation events, the best effect of each kind from
 * town levels, and the VIP membership powers the player holds. Each entry becomes a Title, Bonus
 * and Time string. InfoList is cleared and rebuilt on every enable, and then the list is re-sorted
 * with its position reset.
 */
using System;
using System.Collections.Generic;
using M2Client;
using UnityEngine;

public class PageOperationEventList : PageViewWithPageWindow
{
    /// <summary>
    /// Display-only row data, separate from M2Client.OperationEventInfo, which is the source type.
    /// </summary>
    public class OperationEventInfo
    {
        public string Title;
        public string Bonus;
        public string Time;
    }

    public UIRecyclingContent RecyclingContent;

    public List<OperationEventInfo> InfoList = new List<OperationEventInfo>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_OperationEventList;
    }

    public override void OnPostEnable()
    {
        // The list is rebuilt from scratch on each enable, so entries from an earlier showing do
        // not pile up.
        this.InfoList.Clear();

        List<M2Client.OperationEventInfo> operationEventList = Player.Instance.GetOperationEventIconList();

        for (int i = 0; i < operationEventList.Count; ++i)
        {
            var eventInfo = operationEventList[i];
            var info = new OperationEventInfo();
            info.Title = eventInfo.Title;
            info.Bonus = operationEventList[i].GetEventGoal();

            // An end time whose local year is 9998 gets an empty Time string. Any other end time
            // shows its start and end dates as yyyy.MM.dd.
            if (eventInfo.EndTime.ToLocalTime().Year == 9998)
                info.Time = string.Empty;
            else
                info.Time = M2Util.OutputStringFormat(M2StrID.OPERATION_LIST_TIME_FORMAT, eventInfo.StartTime.ToLocalTime().ToString("yyyy.MM.dd"), eventInfo.EndTime.ToLocalTime().ToString("yyyy.MM.dd"));

            this.InfoList.Add(info);
        }

        if (Player.Instance.HasTownLevelEffect())
        {
            // Keeps, for each effect name, the row with the highest EFFECT_VALUE among levels up
            // to the player's town level. If levels 1 and 3 have the same effect with values 5 and
            // 10, town level 4 keeps 10 and town level 2 keeps 5.
            Dictionary<string, Town_Level_Data> dicEffect = new Dictionary<string, Town_Level_Data>();

            foreach (var da in M2TableDB.Town_Level.rowsByLEVEL)
            {
                if (da.Key <= (short)Player.Instance.TownLevel)
                {
                    var d = da.Value;

                    var effectName = d.EFFECT;

                    // Rows whose effect name is null, empty or zero are skipped.
                    if (effectName.IsNullOrEmtpyOrZero())
                        continue;

                    if (dicEffect.ContainsKey(effectName))
                    {
                        // A later row replaces a stored one only when its value is strictly
                        // higher, so on a tie the row seen first is kept.
                        if (d.EFFECT_VALUE > dicEffect[effectName].EFFECT_VALUE)
                        {
                            dicEffect[effectName] = d;
                        }
                    }
                    else
                    {
                        dicEffect.Add(effectName, d);
                    }
                }
            }


            foreach (var v in dicEffect)
            {
                // The upper-cased effect name is used to build the title and description string
                // ids.
                string effectName = v.Key.ToUpper();

                var info = new OperationEventInfo();

                info.Title = M2Util.OutputString(string.Format("CODE_TOWN_LEVEL_EFFECT_TITLE_{0}", effectName), StringType.UI);

                // The description receives the town level and the kept effect value as format
                // arguments.
                info.Bonus = M2Util.OutputStringFormat(
                    string.Format("CODE_TOWN_LEVEL_EFFECT_DESC_{0}", effectName),
                     StringType.NORMAL, Player.Instance.TownLevel, v.Value.EFFECT_VALUE);

                info.Time = M2Util.OutputString(M2StrID.TOWN_LEVEL_EFFECT_PERMANENT, StringType.UI);

                this.InfoList.Add(info);
            }
        }
            
        // Exp power types are collected before the other types, and only those the player holds
        // are kept, so that order sets the order of the rows.
        List<SytaVia.VIPPowerType> viptypes = new List<SytaVia.VIPPowerType>();
        for (int i = 0; i < VipSystem.ExpOperationEventListTypes.Length; ++i)
        {
            SytaVia.VIPPowerType t = VipSystem.ExpOperationEventListTypes[i];

            if (Player.Instance.HasMembershipPower(t))
            {
                viptypes.Add(t);
            }
        }

        for (int i = 0; i < VipSystem.EtcOperationEventListTypes.Length; ++i)
        {
            SytaVia.VIPPowerType t = VipSystem.EtcOperationEventListTypes[i];

            if (Player.Instance.HasMembershipPower(t))
            {
                viptypes.Add(t);
            }
        }

        for (int i = 0; i < viptypes.Count; ++i)
        {
            VipSystem.VipPowerInfo vipPowerInfo = Player.Instance.GetMembershipPowerInfo(viptypes[i]);
            var info = new OperationEventInfo();

            info.Title = M2Util.OutputString(M2StrID.EVENT_MEMBERSHIP_TITLE, StringType.UI);
            // Each power's bonus text is formatted from the string id and value stored in its
            // power info.
            info.Bonus = M2Util.OutputStringFormat(vipPowerInfo.String, StringType.NORMAL, vipPowerInfo.Value);
            info.Time = M2Util.OutputString(M2StrID.COMMON_TEXT_APPLYING, StringType.UI);

            this.InfoList.Add(info);
        }

        // true re-sorts the list and resets its position, since every row has just been rebuilt.
        UpdateUI(true);
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return this.OnClickClose; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.OPERATION_INFOLIST_TITLE, StringType.UI); }
    }

    private void UpdateUI(bool resetPosition)
    {
        if (resetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_OperationEventList);
    }
}
