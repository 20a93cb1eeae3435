using M2;

/// <summary>
/// One row of the Class_Equip table. Each getter reads a fixed column index that must match Class_Equip_Table.
/// </summary>
public class Class_Equip_Data : M2TableRow<Class_Equip_Table, Class_Equip_Data> {
	public Class_Equip_Data()
	{
	}

	string[] mMAIN_;
	string[] mSUB_;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string[] MAIN_ { get { return mMAIN_ ?? (mMAIN_ = GetStringArray( 2, 3, 4, 5, 6 )); } }
	public string[] SUB_ { get { return mSUB_ ?? (mSUB_ = GetStringArray( 7, 8, 9, 10, 11 )); } }
}
