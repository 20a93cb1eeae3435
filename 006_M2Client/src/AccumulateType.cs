/// <summary>
/// Source kind of a reward-accumulation entry, as exposed by IAccumulateData.Type.
/// </summary>
public enum AccumulateType
{
	QUEST,
	STAGE,
	GACHA,
}
