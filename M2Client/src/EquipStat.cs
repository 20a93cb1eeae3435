/*
 * Turns one equipped item into its stat bonuses: up to two main stats and any number of sub stats.
 * Each stat type and value type comes from an Item_Stat table row, and each amount comes from
 * GItemHelper. All keys use the two-argument AddStatKey constructor, so StatType equals
 * BaseStatType and the extra fields keep their defaults.
 */
using SytaVia;
using M2Client;
using M2;
using EquipItem = M2Client.EquipItem;

public class EquipStat
{
	public AddStatValue[] MainStats;
	public AddStatValue[] SubStats;

	public EquipStat(EquipItem equip)
	{
		// Always holds two slots; the second stays null unless the row has a STAT2, so readers
		// must skip nulls.
		this.MainStats = new AddStatValue[2];
		 Item_Stat_Data mainData = M2TableDB.Item_Stat.GetDataByID((int)equip.MainStatTableId);
		 StatType mainStatType = mainData.STAT.ToEnumFast<StatType>();
		 StatValueType mainStatValueType = mainData.VALUE_TYPE.ToEnumFast<StatValueType>();
		// GetMainStatAllValue is called with false for the first main stat and with true for the
		// second.
		int mainStatValue = GItemHelper.GetMainStatAllValue(equip, false);
		MainStats[0] = new AddStatValue(new AddStatKey(mainStatType, mainStatValueType), (M2Int)mainStatValue);
		if (!StringExt.IsNullOrEmtpyOrZero(mainData.STAT2))
		{
			 StatType mainStat2Type = mainData.STAT2.ToEnumFast<StatType>();
			 StatValueType mainStat2ValueType = mainData.VALUE_TYPE2.ToEnumFast<StatValueType>();
			int mainStat2Value = GItemHelper.GetMainStatAllValue(equip, true);
			MainStats[1] = new AddStatValue(new AddStatKey(mainStat2Type, mainStat2ValueType), (M2Int)mainStat2Value);
		}

		var subStats = new System.Collections.Generic.List<AddStatValue>();
		for (int i = 0; i < equip.ItemSubStatInfoList.Count; i++)
		{
			// A sub stat entry with table id 0 has no stat and is left out, so SubStats only holds
			// entries that were looked up.
			if (equip.ItemSubStatInfoList[i].SubStatTableId == 0)
				continue;
			Item_Stat_Data subData = M2TableDB.Item_Stat.GetDataByID(equip.ItemSubStatInfoList[i].SubStatTableId);
			StatType subStatType = subData.STAT.ToEnumFast<StatType>();
			StatValueType subStatValueType = subData.VALUE_TYPE.ToEnumFast<StatValueType>();
			int subStatValue = GItemHelper.GetSubStatAllValue(equip.ItemSubStatInfoList[i], equip);
			subStats.Add(new AddStatValue(new AddStatKey(subStatType, subStatValueType), (M2Int)subStatValue));
		}
		this.SubStats = subStats.ToArray();
	}
}
