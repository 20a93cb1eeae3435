/*
 * Exposes one row of the NPC_Grade_Up table. It holds a CLASS_TYPE string plus three five-element
 * arrays built from interleaved columns, so element i of each array comes from the same group of
 * three columns.
 */
using System;
using M2;

public class NPC_Grade_Up_Data : M2TableRow<NPC_Grade_Up_Table, NPC_Grade_Up_Data>
{
   
    #region Property

	// [Type] String

	// [VarType] string

    public string CLASS_TYPE { get { return GetStringValue(0); } }
	
    /// <summary>
    /// This cache is filled on the first read, and later reads return the same array.
    /// </summary>
    private string[] mGRADE_UP_STONE_G;
	// [Type] String

	// [VarType] string

    public string[] GRADE_UP_STONE_G { get { return mGRADE_UP_STONE_G ?? (mGRADE_UP_STONE_G = GetStringArray(new int[] { 1,4,7,10,13 })); } }
    private M2Int[] mGRADE_UP_STONE_COUNT_G;
	// [Type] Int

	// [VarType] int

    public M2Int[] GRADE_UP_STONE_COUNT_G { get { return mGRADE_UP_STONE_COUNT_G ?? (mGRADE_UP_STONE_COUNT_G = GetIntArray(new int[] { 2,5,8,11,14 })); } }
    private M2Int[] mGRADE_UP_COST_G;
	// [Type] Int

	// [VarType] int

    public M2Int[] GRADE_UP_COST_G { get { return mGRADE_UP_COST_G ?? (mGRADE_UP_COST_G = GetIntArray(new int[] { 3,6,9,12,15 })); } }
    #endregion Property

}
