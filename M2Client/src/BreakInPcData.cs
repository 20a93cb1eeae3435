/*
 * Copies name, faction, gender and appearance from one of two source types and stores the two
 * timing values as passed.
 */
using SytaVia;

public class BreakInPcData
{
	public BaseCustomizeData BaseCustomizeData;

	public Faction Faction;

	public Gender Gender;

	public string Name;

	public SimpleBattleObjInfo SimpleBattleObjInfo;

	public StagePcData StagePcData;

	public int BreakInTimeSec;

	public int SpawnDurationSec;

	/// <summary>
	/// Sets SimpleBattleObjInfo and leaves StagePcData null.
	/// </summary>
	public BreakInPcData(SytaVia.BreakInPcData data, int breakInTime, int spawnDuration)
	{
		this.BaseCustomizeData = data.BaseCustomizeData;
		this.Faction = data.Faction;
		this.Gender = data.Gender;
		this.Name = data.Name;
		this.SimpleBattleObjInfo = data.SimpleBattleObjInfo;
		this.BreakInTimeSec = breakInTime;
		this.SpawnDurationSec = spawnDuration;
	}

	/// <summary>
	/// Keeps the source itself as StagePcData and leaves SimpleBattleObjInfo null, so the field
	/// that is set shows which constructor ran.
	/// </summary>
	public BreakInPcData(StagePcData data, int breakInTime, int spawnDuration)
	{
		this.BaseCustomizeData = data.CustomizeData;
		this.Faction = data.Faction;
		this.Gender = data.Gender;
		this.Name = data.Name;
		this.StagePcData = data;
		this.BreakInTimeSec = breakInTime;
		this.SpawnDurationSec = spawnDuration;
	}
}
