/*
 * Sums stat bonuses from equipment, other lists and value lists into one dictionary keyed by
 * AddStatKey. Entries with equal key fields collapse into one entry and their amounts add up. For
 * equipment, each item's main and sub stats are summed first. If the MAIN and SUB slots then hold
 * a dual-weapon pair, the smaller POWER is subtracted again, so the pair counts only once.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;

public class AddStatList
{
    /// <summary>
    /// Built with the static comparer, which C# initializes before any instance is constructed, so
    /// keys merge by their field values and not by reference.
    /// </summary>
    private Dictionary<AddStatKey, M2Int> AddStatDataList = new Dictionary<AddStatKey, M2Int>(comparer);
    private static AddStatSpecialComparer comparer = new AddStatSpecialComparer();

    public AddStatList() { }
    public AddStatList(EquipItem[] equipDatas)
    {
        AddStat(equipDatas);
    }

    public void AddStat(EquipItem[] equipDatas)
    {
        if (equipDatas == null)
            return;

        EquipItem mainWeapon = null, subWeapon = null;

        foreach (EquipItem data in equipDatas)
        {
            if (data == null)
                continue;

            AddStat(data);
            
            // The slot byte is read as a ClassEquipSlot. Only MAIN and SUB are remembered, and the
            // last item seen for each slot wins.
            if ((ClassEquipSlot)(byte)data.EquipSlot == ClassEquipSlot.MAIN)
                mainWeapon = data;
            else if ((ClassEquipSlot)(byte)data.EquipSlot == ClassEquipSlot.SUB)
                subWeapon = data;
        }

        if (mainWeapon != null && subWeapon != null && Util.IsDualWeapon(mainWeapon.EquipType, subWeapon.EquipType))
        {
            EquipStat mainStat = new EquipStat(mainWeapon);
            AddStatValue mainPower = null;
            // Keeps the last POWER entry among the main stats. If there is none, the pair
            // adjustment is skipped.
            for (int i = 0; i < mainStat.MainStats.Length; i++)
            {
                if (mainStat.MainStats[i] == null)
                    continue;

                if (mainStat.MainStats[i].StatType == StatType.POWER)
                    mainPower = mainStat.MainStats[i];
            }
            if (mainPower == null)
                return;

            EquipStat subStat = new EquipStat(subWeapon);
            AddStatValue subPower = null;
            for (int i = 0; i < subStat.MainStats.Length; i++)
            {
                if (subStat.MainStats[i] == null)
                    continue;

                if (subStat.MainStats[i].StatType == StatType.POWER)
                    subPower = subStat.MainStats[i];
            }
            if (subPower == null)
                return;

            // Both POWER keys use default extra fields, so equal value types make them one
            // dictionary entry. That entry already holds main + sub from the loop above.
            if (mainPower.ValueType == subPower.ValueType)
            {
                // Subtracting the smaller POWER leaves the larger one. For example, main 100 and
                // sub 60 give 160 - 60 = 100, and main 50 and sub 80 give 130 - 50 = 80.
                int sub = Mathf.Min((int)mainPower.Value, (int)subPower.Value);
                AddStatDataList[mainPower.Key] = (M2Int)((int)AddStatDataList[mainPower.Key] - sub);
            }
        }
    }

    /// <summary>
    /// Main stats can contain null slots, for example when there is no second main stat, so those
    /// are skipped. Each value is added onto an existing entry or inserted as a new one.
    /// </summary>
    private void AddStat(EquipItem equipData)
    {
        if (equipData == null)
            return;

        EquipStat stat = new EquipStat(equipData);
        if (stat.MainStats != null)
        {
            foreach (AddStatValue value in stat.MainStats)
            {
                if (value == null)
                    continue;

                if (AddStatDataList.ContainsKey(value.Key))
                    AddStatDataList[value.Key] = (M2Int)((int)AddStatDataList[value.Key] + (int)value.Value);
                else
                    AddStatDataList.Add(value.Key, value.Value);
            }
        }
        if (stat.SubStats != null)
        {
            foreach (AddStatValue value in stat.SubStats)
            {
                if (AddStatDataList.ContainsKey(value.Key))
                    AddStatDataList[value.Key] = (M2Int)((int)AddStatDataList[value.Key] + (int)value.Value);
                else
                    AddStatDataList.Add(value.Key, value.Value);
            }
        }
    }
    /// <summary>
    /// Merges another list's totals into this one by key. Entries that only exist here keep their
    /// values.
    /// </summary>
    public void AddStat(AddStatList addStatList)
    {
        if (addStatList == null)
            return;

        foreach (KeyValuePair<AddStatKey, M2Int> data in addStatList.GetAddStatList())
        {
            if (AddStatDataList.ContainsKey(data.Key))
                AddStatDataList[data.Key] = (M2Int)((int)AddStatDataList[data.Key] + (int)data.Value);
            else
                AddStatDataList.Add(data.Key, data.Value);
        }
    }

    public void AddStat(List<AddStatValue> addStatList)
    {
        if (addStatList == null)
            return;

        foreach (AddStatValue data in addStatList)
        {
            if (AddStatDataList.ContainsKey(data.Key))
                AddStatDataList[data.Key] = (M2Int)((int)AddStatDataList[data.Key] + (int)data.Value);
            else
                AddStatDataList.Add(data.Key, data.Value);
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so any change a caller makes appears in this list.
    /// </summary>
    public Dictionary<AddStatKey, M2Int> GetAddStatList()
    {
        return AddStatDataList;
    }
}
