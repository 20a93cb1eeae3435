/*
 * Reads one "Trigger" row: ID, INTVALUE and INTVALUE2 are ints at columns 0, 4 and 7. Every other
 * column, including ENABLE, is read as a string.
 */
using UnityEngine;
using M2;

public class Trigger_Data : M2TableRow<Trigger_Table, Trigger_Data>
{
	public Trigger_Data() : base()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string TRIGGERGROUPNAME { get { return GetStringValue(1); } }
	public string TRIGGERKIND { get { return GetStringValue(2); } }
	public string STRINGVALUE { get { return GetStringValue(3); } }
	public M2Int INTVALUE { get { return GetIntValue(4); } }
	public string ENABLE { get { return GetStringValue(5); } }
	public string STRINGVALUE2 { get { return GetStringValue(6); } }
	public M2Int INTVALUE2 { get { return GetIntValue(7); } }
	public string STRINGVALUE3 { get { return GetStringValue(8); } }
}
