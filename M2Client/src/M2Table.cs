/*
 * Holds a data table as a ScriptableObject: column definitions plus every cell packed into one int
 * list in row-major order. Non-int cells are stored as ids that are resolved through stringPool.
 * Readers compute a flat index from row and column and go through GetData(int), which reads the
 * M2Int copy once ExecuteEncryptData has built it and the raw list before that. Column names are
 * resolved to indices through a runtime cache. Invalid rows or columns log an error and return
 * null or -1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Serialization;
using M2;

public class M2Table : ScriptableObject
{
	[Serializable]
	public class Column
	{
		public enum Type
		{
			STRING = 0,
			INT = 1,
			FLOAT = 2,
			ENUM = 3,
		}

		public string name;
		public Type type;

		/// <summary>
		/// it indicates no array type.
		/// </summary>
		public int arrayGroup;

		////

		public static string TypeEnumToStr(Type type)
		{
			switch (type)
			{
				case Type.STRING: return "string";
				case Type.INT: return "int";
				case Type.FLOAT: return "float";
				// ENUM also maps to "string", so converting ENUM to text and back yields STRING.
				case Type.ENUM: return "string";
			}
			return "string";
		}

		public static Type TypeStrToEnum(string str)
		{
			if(str != null)
			{
				switch(str)
				{
					case "string": return Type.STRING;
					case "int": return Type.INT;
					case "float": return Type.FLOAT;
					case "enum": return Type.ENUM;
				}
			}
			// Null or unrecognised names fall back to STRING. The switch is case-sensitive, so
			// "Int" also becomes STRING.
			return Type.STRING;
		}

		////

		/// <summary>
		/// return array if expression is a array type.
		/// </summary>
		/// <param name="exp"></param>
		/// <param name="arrayName"></param>
		/// <param name="arrayIndex"></param>
		/// <returns></returns>
		public static bool TryParseArrayExpression(string exp, out string arrayName, out int arrayIndex)
		{
			// The name part must end in a letter or underscore, and the digits must run to the end
			// of the string. For example, "item05" gives name "item" and index 5, "a1b2" gives
			// "a1b" and 2, and "123" fails. The match may start mid-string, so "x-y3" yields name
			// "y".
			Regex rx = new Regex(@"([_a-zA-Z0-9]*[_a-zA-Z]+)([0-9]+)\z");
			Match m = rx.Match(exp);
			if (m.Success)
			{
				arrayName = m.Groups[1].ToString();
				// A digit run too long for int makes int.Parse throw instead of returning false.
				arrayIndex = int.Parse(m.Groups[2].ToString());
				return true;
			}
			else
			{
				arrayName = string.Empty;
				arrayIndex = -1;
				return false;
			}
		}
	}

	[Serializable]
	public class ColumnArray
	{
		public string name;
		public Column.Type type;
		public int group;
		public List<string> array = new List<string>();
	}

	#region serializable fields

	/// <summary>
	/// namespace of Json
	/// 
	/// 'TableName' should be serialized because it's been used in ProjectMTool perfoming Json Serialization/Deserialization
	/// </summary>
	[FormerlySerializedAs("name")]
	public string TableName;

	public List<Column> columns = new List<Column>();
	public List<ColumnArray> columnArrays = new List<ColumnArray>();
	public List<int> data = new List<int>();

	////

	public StringPool stringPool = new StringPool();

	#endregion

	#region non serializable fileds

	/// <summary>
	/// 'table encryption'이 허용될 경우 설정되어지는 cache data이다.
	/// (평범한 int값을 갖고 있는 4byte 용 M2Int 클래스 메모리 할당 -25kb)
	/// </summary>
	[NonSerialized]
	List<M2Int> mEncryptData;

	/// <summary>
	/// mColumnFind에서 사용되는 캐시된 Column Name gathering. runtime-only.
	/// </summary>
	Dictionary<string, int> mColumnIndexDict = new Dictionary<string, int>();

	#endregion

	#region column operations

	public void ExecuteEncryptData()
	{
		if(mEncryptData == null)
		{
			mEncryptData = new List<M2Int>();
			for (int i = 0; i < data.Count; ++i)
			{
				// Copies every cell once, and later calls do nothing. Changes made to data
				// afterwards are not seen by the readers below.
				mEncryptData.Add((M2Int)data[i]);
			}
		}
	}

	int GetDataCount()
	{
		if(mEncryptData != null)
		{
			return mEncryptData.Count;
		}
		return data.Count;
	}

	/// <summary>
	/// Reads through mEncryptData once it exists and the serialized list otherwise, so every
	/// accessor below works in both modes.
	/// </summary>
	int GetData(int index)
	{
		if(mEncryptData != null)
		{
			return (int)mEncryptData[index];
		}
		return data[index];
	}

	////

	public int GetNumRows()
	{
		int colCount = columns.Count;
		if (colCount == 0)
		{
			return 0;
		}
		// Integer division drops an incomplete final row. For example, 10 cells over 3 columns
		// gives 3 rows.
		return GetDataCount() / colCount;
	}

	public int GetColumnIndex(string columnName)
	{
		int index = -1;
		if (mColumnIndexDict.TryGetValue(columnName, out index))
		{
			return index;
		}
		else
		{
			for (int i = 0; i < columns.Count; i++)
			{
				if (columns[i].name == columnName)
				{
					// Only hits are cached, so a missing name is rescanned on every call. Cached
					// indices are never invalidated, so columns must not change order after
					// lookups start.
					mColumnIndexDict[columnName] = i;
					return i;
				}
			}
			return -1;
		}
	}

	/// <summary>
	/// Linear search that bypasses the index cache and returns the first column with that name, or
	/// null.
	/// </summary>
	public Column GetColumn(string columnName)
	{
		for (int i = 0; i < columns.Count; ++i)
		{
			if (columns[i].name == columnName)
			{
				return columns[i];
			}
		}
		return null;
	}

	public Column GetColumn(int index)
	{
		if (index < 0 || columns.Count <= index)
		{
			return null;
		}
		return columns[index];
	}

	public string GetData(int row, string columnName)
	{
		int column = GetColumnIndex(columnName);
		if (column < 0)
		{
			Debug.LogErrorFormat("M2Table({0}) GetData({1}, {2}) failed.", TableName, row, columnName);
			return null;
		}
		return GetData(row, column);
	}

	public string GetData(int row, int column)
	{
		if (column < 0 || column >= columns.Count)
		{
			Debug.LogErrorFormat("M2Table({0}) GetData({1}, {2}) failed. (column error)", TableName, row, column);
			return null;
		}

		int colCount = columns.Count;
		// Row-major index: with 4 columns, row 2 column 1 is cell 9. Negative rows and rows past
		// the end fail the check below.
		int dataIndex = row * colCount + column;
		if (dataIndex < 0 || GetDataCount() <= dataIndex)
		{
			Debug.LogErrorFormat("M2Table({0}) GetData({1}, {2}) failed. (index: {3})", TableName, row, column, dataIndex);
			return null;
		}

		Column c = columns[column];
		// Only INT cells are returned as number text. STRING, FLOAT and ENUM cells are all treated
		// as string-pool ids.
		if (c.type == Column.Type.INT)
		{
			// int형으로 자료형 형 변환
			return GetData(dataIndex).ToString();
		}
		else
		{
			// string형 데이터
			return stringPool.GetInterned(GetData(dataIndex));
		}
	}

	public int GetDataInt(int row, int column)
	{
		if (column < 0 || column >= columns.Count)
		{
			Debug.LogErrorFormat("M2Table({0}) GetDataInt({1}, {2}) failed. (column error)", TableName, row, column);
			// -1 also marks failure, which a caller cannot tell apart from a stored -1.
			return -1;
		}

		int colCount = columns.Count;
		int dataIndex = row * colCount + column;
		if (dataIndex < 0 || GetDataCount() <= dataIndex)
		{
			Debug.LogErrorFormat("M2Table({0}) GetDataInt({1}, {2}) failed. (index: {3})", TableName, row, column, dataIndex);
			return -1;
		}

		return GetData(dataIndex);
	}

	public string[] GetColumnData(int column)
	{
		int colCount = columns.Count;
		if (column < 0 || column >= colCount)
		{
			Debug.LogErrorFormat("M2Table({0}) GetColumnData({1}) failed. (column error)", TableName, column);
			return null;
		}

		Column c = columns[column];
		// INT columns are refused because their cells are plain numbers, not string-pool ids.
		if (c.type == Column.Type.INT)
		{
			Debug.LogErrorFormat("M2Table({0}) GetColumnData({1}) int 타입을 string으로 얻기 시도.", TableName, column);
			return null;
		}

		int numRows = GetNumRows();
		string[] rs = new string[numRows];
		// index starts at the column and steps by the column count, visiting that column's cell in
		// each row.
		for (int i = 0, index = column; i < numRows; ++i, index += colCount)
		{
			rs[i] = stringPool.GetInterned(GetData(index));
		}
		return rs;
	}

	public M2Int[] GetColumnDataInt(int column)
	{
		int colCount = columns.Count;
		if (column < 0 || column >= colCount)
		{
			Debug.LogErrorFormat("M2Table({0}) GetColumnData({1}) failed. (column error)", TableName, column);
			return null;
		}

		int numRows = GetNumRows();
		M2Int[] rs = new M2Int[numRows];
		// There is no type check here, so string columns yield their pool ids as M2Int values.
		for (int i = 0, index = column; i < numRows; ++i, index += colCount)
		{
			rs[i] = (M2Int)GetData(index);
		}
		return rs;
	}

	#endregion
}
