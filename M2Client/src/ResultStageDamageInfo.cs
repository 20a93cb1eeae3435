/*
 * Holds one stage object's result totals; the constructor sets only the key, so every total starts
 * at zero.
 */
using SytaVia;

public class ResultStageDamageInfo
{
	public StageObjectKey ObjectKey;

	public int TotalDamage;

	public int TotalHeal;

	public int TotalRecvDamage;

	public int TotalRecvHeal;

	public int TotalEvadeCount;

	public int TotalParryDamage;

	public int TotalBlockDamage;

	public ResultStageDamageInfo(StageObjectKey key)
	{
		this.ObjectKey = key;
	}
}
