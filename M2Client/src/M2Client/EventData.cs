/*
 * Pairs an event table row with a spot row. It precomputes on which days of the week any open spot
 * sharing that spot's SPOT_INDEX can be entered. The constructor ORs the open-day flags of every
 * matching spot into SpotIndexOpenDayOfWeeks. ShowEventSpotIndexOpenDayOfWeek turns those flags
 * into a comma-separated list of localized day texts and queues it as a one-button system dialog.
 */
using System.Collections.Generic;
using System.Text;
using SytaVia;
using UnityEngine;
using M2;

namespace M2Client
{
    public class EventData
    {
        public M2Int SpotTableId; // Spot_Data의 ID.
        public M2Int SpotIndex; // Spot_Data의 SPOT_INDEX.
        public Event_Data EventTableData;
        public Spot_Data SpotTableData;
        /// <summary>
        /// Holds seven flags indexed by day number. The display method lists index 0 last, using
        /// text id suffix 0.
        /// </summary>
        public bool[] SpotIndexOpenDayOfWeeks = new bool[7];

        public EventData(Event_Data eventTableData, Spot_Data spotData)
        {
            SpotTableData = spotData;
            SpotTableId = SpotTableData.ID;
            SpotIndex = SpotTableData.SPOT_INDEX;
            EventTableData = eventTableData;

            List<Spot_Data> datas;
            if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, SpotIndex, out datas))
            {
                for (int i = 0; i < datas.Count; ++i)
                {
                    bool[] openDayOfWeeks = GStageHelper.GetOpenEventDayOfWeek(datas[i]);
                    for (int dayIndex = 0; dayIndex < openDayOfWeeks.Length; ++dayIndex)
                    {
                        // Any flags the helper returns beyond the seventh are ignored.
                        if (SpotIndexOpenDayOfWeeks.Length <= dayIndex)
                            break;

                        // 열려있지 않은 지점의 요일만 Setting함.
                        if (SpotIndexOpenDayOfWeeks[dayIndex] == false)
                            SpotIndexOpenDayOfWeeks[dayIndex] = openDayOfWeeks[dayIndex];
                    }
                }
            }
        }

        public void ShowEventSpotIndexOpenDayOfWeek()
        {
            string message = M2StrID.EVENT_SPOT_ENTER_ENABLE.OutputString(StringType.UI);

            StringBuilder sb = new StringBuilder();
            bool bAppendComma = false;
            bool bSundayEnable = false;
            // Days 1 to 6 are appended in order, and day 0 is added at the end. For example, open
            // flags at 0, 2 and 5 give the texts for 2, 5 and 0 joined by ", ".
            for (int i = 1; i < SpotIndexOpenDayOfWeeks.Length; ++i)
            {
                if (SpotIndexOpenDayOfWeeks[i])
                {
                    if (bAppendComma == true)
                        sb.Append(", ");

                    string textID = string.Format("CODE_EVENT_SPOT_OPEN_DAY_{0}", i);
                    string text = textID.OutputString(StringType.UI);
                    sb.Append(text);
                    bAppendComma = true;

                    // This flag turns true for any open day, so the enter message is appended
                    // whenever at least one day is open.
                    bSundayEnable = true;
                }
            }

            if (SpotIndexOpenDayOfWeeks[0])
            {
                if (bAppendComma == true)
                    sb.Append(", ");

                string textID = string.Format("CODE_EVENT_SPOT_OPEN_DAY_{0}", 0);
                string text = textID.OutputString(StringType.UI);
                sb.Append(text);

                bSundayEnable = true;
            }

            if (bSundayEnable == true)
                sb.AppendFormat(" {0}", message);


            // When no day is open, the dialog is still queued, with empty text.
            SystemDialogData data = new SystemDialogData(sb.ToString(), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG);
            NotifyMgr.Instance.AddNotifyData(data);
        }
    }
}
