/*
 * Turns a StringType's localized strings for one language into a dictionary of M2StringData keyed
 * by NAME, either by parsing a CSV or XML text asset from Resources or by reading a prebuilt
 * LocalizeStringTable asset. LocalizeString derives every file name and path from its LocalizeType
 * and StringType. The CSV and XML subclasses each split text into string[] rows, and each format
 * has a plain loader and a validating checker that drops duplicate or malformed keys and stops at
 * the first bad row. Rows then map to ID, NAME and a STRING taken from the last column; a repeated
 * NAME makes Dictionary.Add throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public abstract class LocalizeString : ILocalize
{
	public abstract Dictionary<string, M2StringData> GetLocalizedStringDataDic(SytaVia.LanguageType language);

	public abstract Dictionary<string, M2StringData> GetLocalizedStringDataDicByTable(SytaVia.LanguageType language);
	
	public LocalizeString(LocalizeType type, StringType stringType)
	{
		Type = type;
		StringType = stringType;
	}
	
	public LocalizeType Type { get; protected set; }
	public StringType StringType { get; protected set; }
	
	public string GetExtensionName()
	{
		// Strips the word "string" from the lower-cased type name, so LocalizeType.StringCsv gives
		// "stringcsv" and then "csv", which serves as the file extension.
		return Type.ToString().ToLower().Replace("string", string.Empty);
	}

	public string GetCombinedFileName()
    {
        // A StringType named Abc yields "ABC_STRING"; the whole formatted result is upper-cased.
        return string.Format("{0}_STRING", StringType).ToUpper();
    }

	public string GetLocalizedFileName(SytaVia.LanguageType language)
	{
		// Builds "LOCALIZATION@ABC_STRING_<LANGUAGE>", upper-casing the language name as well.
		return string.Format("LOCALIZATION@{0}_{1}", GetCombinedFileName(), language).ToUpper();
	}

    public string GetCombinedPath()
    {
        return string.Format("Assets/Localize/String/{0}.{1}", GetCombinedFileName(), GetExtensionName());
    }

    public string GetLocalizedPatchPath(SytaVia.LanguageType language)
    {
        string languageCode = language.ToString().ToUpper();
        string languageSubpath = string.Format("{0}/String", languageCode);
		// The result goes to Resources.Load and ResourceMgr.LoadData, so it is a
		// Resources-relative path with no extension, placed under an upper-cased
		// "<LANGUAGE>/String" subpath.
		return ResourceMgr.GetResourcePath(GetLocalizedFileName(language), languageSubpath, true);
    }

    public string GetLocalizedPatchDir(SytaVia.LanguageType language)
    {
        // Keeps only the directory part of the Resources-relative patch path and roots it under
        // Assets/Resources.
        string dir = System.IO.Path.GetDirectoryName(GetLocalizedPatchPath(language));
        return string.Format("Assets/Resources/{0}", dir);
    }
	
	public string GetLocalizedAssetPath(SytaVia.LanguageType language)
	{
		// Same patch path with the format extension appended, e.g. ".csv" for a CSV loader; the
		// table variant below always uses ".asset".
		return string.Format("Assets/Resources/{0}.{1}", GetLocalizedPatchPath(language), GetExtensionName());
	}

	public string GetLocalizedTableAssetPath(SytaVia.LanguageType language)
	{
		return string.Format("Assets/Resources/{0}.asset", GetLocalizedPatchPath(language));
	}
}

public abstract class LocalizeStringCsv : LocalizeString
{
    public LocalizeStringCsv(StringType stringType)
    : base(LocalizeType.StringCsv, stringType)
    {
    }

	/// <summary>
	/// Values double as column indices: NAME is column 0 and ID is column 1.
	/// </summary>
	public enum Prefix
	{
		NAME,
		ID
	}
}

public class LocalizeStringCsv<T> : LocalizeStringCsv
{
	/// <summary>
	/// Sets both the expected column count and whether the ID is parsed from the row or taken from
	/// the row position.
	/// </summary>
	protected LocalizeStringCsv.Prefix mPrefix;
	
    protected const string mScriptPathFormat = "Assets/Script/Table/Generated/{0}.cs";
	
	public LocalizeStringCsv(StringType stringType, LocalizeStringCsv.Prefix prefix)
	: base(stringType)
	{
		mPrefix = prefix;
	}
    
	public override Dictionary<string, M2StringData> GetLocalizedStringDataDic(SytaVia.LanguageType language)
	{
		var stringDataDic = new Dictionary<string, M2StringData>();
		
		//Load String CSV
		TextAsset textAsset = Resources.Load<TextAsset>(GetLocalizedPatchPath(language));
		// With Prefix.NAME this is 0+1+1 = 2 columns (name, text); with Prefix.ID it is 1+1+1 = 3
		// columns (name, id, text).
		int column = (int)mPrefix + 1 + 1; // the number of columns : START(1) + END(1) 
		int nameColumn = (int)LocalizeStringCsv.Prefix.NAME;
		List<string[]> stringList = GetStringList(textAsset, column);
		for (int index = 0; index < stringList.Count; index++)
		{
			var stringRow = stringList[index];
			
			M2StringData data = default(M2StringData);
			
			//ID
			if (mPrefix == LocalizeStringCsv.Prefix.ID)
			{
				int id = 0;
				// A non-numeric ID cell leaves id at 0, because TryParse sets its out value to 0
				// on failure.
				int.TryParse(stringRow[(int)mPrefix], out id);
				data.ID = id;
			}
			else
			{
				// Without an ID column the ID is the position in the parsed list, and skipped
				// empty lines do not count toward it.
				data.ID = index;
			}
			
			//NAME
			data.NAME = stringRow[nameColumn];
			
			//STRING
			data.STRING = stringRow[stringRow.Length - 1].Replace("\\n", "\n");
			
			stringDataDic.Add(data.NAME, data);
		}
		
		return stringDataDic;
	}
	
	public override Dictionary<string, M2StringData> GetLocalizedStringDataDicByTable(SytaVia.LanguageType language)
	{
		var stringDataDic = new Dictionary<string, M2StringData>();
		
		string languageCode = language.ToString().ToUpper();
		string languageSubpath = string.Format("Patch/LOCALIZATION/{0}/String/", languageCode);
		// Reads the prebuilt ScriptableObject from the Patch/LOCALIZATION/<LANGUAGE>/String/
		// folder; a null result leaves the dictionary empty.
		var stringTable = ResourceMgr.Instance.LoadData<LocalizeStringTable>(languageSubpath, GetLocalizedFileName(language), false, false, false, false);
		if (stringTable != null)
		{
			for (int i = 0, iCount = stringTable.Datas.Length; i < iCount; ++i)
			{
				var data = stringTable.Datas[i];
				stringDataDic.Add(data.NAME, data);
			}
			
			// Every entry is added to the dictionary before the table asset is unloaded.
			Resources.UnloadAsset(stringTable);	// Ready - Load table resource then close
		}
		
		return stringDataDic;
	}

    /// <summary>
    /// Non-validating overload used by GetLocalizedStringDataDic; its error and save flags are
    /// discarded.
    /// </summary>
    List<string[]> GetStringList(TextAsset textAsset, int columnCount)
	{
		bool hasError = false;
		bool needSave = false;
		return GetStringList(textAsset, columnCount, false, ref hasError, ref needSave);
	} 
	
	/// <summary>
	/// Validating overload, which reports through hasError and needSave.
	/// </summary>
	List<string[]> GetStringList(TextAsset textAsset, int columnCount, ref bool hasError, ref bool needSave)
	{
		return GetStringList(textAsset, columnCount, true, ref hasError, ref needSave);
	}
	
    List<string[]> GetStringList(TextAsset textAsset, int columnCount, bool checkValid, ref bool hasError, ref bool needSave)
    {
        var stringList = new List<string[]>();

        if (textAsset == null)
        {
            Debug.LogErrorFormat("{0} 없음", StringType);
            return stringList;
        }

        // Line endings are normalized before splitting, so a trailing newline yields an empty last
        // element, which both line handlers skip.
        var lines = textAsset.text.Replace("\r\n", "\n").Split('\n');

		if (checkValid)
		{
			// The flags are reset once per file; the loop stops at the first bad line and logs its
			// 1-based number, and rows accepted before it stay in the list.
			hasError = false;
			needSave = false;
	        for (int i = 0; i < lines.Length; ++i)
	        {
				string line = lines[i];

				CheckStringCsvLine(stringList, columnCount, line, ref hasError, ref needSave);
				if (hasError)
				{
					Debug.LogErrorFormat("{0} ({1}) : {2} -> 오류", StringType, i + 1, line);
					break;
				}
	        }
		}
		else
		{
	        for (int i = 0; i < lines.Length; ++i)
	        {
				string line = lines[i];
				LoadStringCsvLine(stringList, columnCount, line);
	        }
		}

        return stringList;
    }

	/// <summary>
	/// Finds each column's text by recording the index just after its opening quote and just before
	/// its closing quote. Example for "A","B": the first quote opens column 0 at 1, the
	/// quote-comma-quote at 2 closes column 0 at 1 and opens column 1 at 5, and the final quote at
	/// 6 closes column 1 at 5, giving A and B.
	/// </summary>
	void CheckStringCsvLine(List<string[]> stringList, int columnCount, string line, ref bool hasError, ref bool needSave)
	{
		if (string.IsNullOrEmpty(line))
		{
			return;
		}

		// A value of -1 means the column's boundary has not been seen yet.
		var quotationStartPositions = new int[columnCount];
		var quotationEndPositions = new int[columnCount];
		int j;
		for (j = 0; j < columnCount; ++j)
		{
			quotationStartPositions[j] = -1;
			quotationEndPositions[j] = -1;
		}

		int k;
		for (k = 0; k < line.Length; ++k)
		{

			if (line[k] != '"') continue;

			if (k + 2 < line.Length)
			{
				// "," 판정
				if (line[k + 1] == ',' && line[k + 2] == '"')
				{
					int l;
					for (l = 0; l < columnCount; ++l)
					{
						// The first column that is still open is closed by the separator, and the
						// next column's start is set just past it.
						if (quotationEndPositions[l] != -1) continue;

						// A separator never closes the last column; only the line's final quote
						// does.
						if (l + 1 < columnCount)
						{
							quotationEndPositions[l] = k - 1;
						}
						if (l + 1 < columnCount && k + 3 < line.Length)
						{
							quotationStartPositions[l + 1] = k + 3;
						}
						break;
					}

					continue;
				}
			}

			// Quotes that are neither a separator nor the first or last quote of the line, such as
			// the inner quote of a separator, are ignored.
			var firstQuotationPosition = line.IndexOf('"');
			var endQuotationPosition = line.LastIndexOf('"');

			if (k == firstQuotationPosition)
			{
				// The opening quote counts only if nothing but spaces or tabs precedes it; any
				// such space or tab sets needSave.
				bool hasNotSpace = false;
				for (int i = firstQuotationPosition - 1; i > -1; --i)
				{
					if (line[i] != ' ' && line[i] != '\t')
					{
						hasNotSpace = true;
						break;
					}

					needSave = true;
				}

				if (!hasNotSpace)
				{
					for (int l = 0; l < columnCount; ++l)
					{
						if (quotationStartPositions[l] != -1) continue;

						quotationStartPositions[l] = k + 1;

						break;
					}
				}
			}
			else if (k == endQuotationPosition)
			{
				// Likewise the closing quote counts only if just spaces or tabs follow it.
				bool hasNotSpace = false;
				for (int i = endQuotationPosition + 1; i < line.Length; ++i)
				{
					if (line[i] != ' ' && line[i] != '\t')
					{
						hasNotSpace = true;
						break;
					}

					needSave = true;
				}

				if (!hasNotSpace)
				{
					for (int l = 0; l < columnCount; ++l)
					{
						if (quotationEndPositions[l] != -1) continue;

						quotationEndPositions[l] = k - 1;

						break;
					}
				}
			}
		}

		var stringRow = new string[columnCount];
		for (int columnIndex = 0; columnIndex < columnCount; ++columnIndex)
		{
			int start = quotationStartPositions[columnIndex];
			int end = quotationEndPositions[columnIndex];

			if (start > -1 && end > -1)
			{
				string str = line.Substring(start, end - start + 1);

				bool isKey = columnIndex == 0;
				if (isKey)
				{
					// True when an earlier accepted row already has this key, which is treated as
					// an error.
					bool isValid = stringList.Exists(x => x[columnIndex] == str);
					if (isValid)
					{
						// STR : 기존 Key 로 판별
						// STRING : 기존 Key 로 판별
						// SOUND : File path
						hasError = true;
						break;
					}
				}

				stringRow[columnIndex] = str;
			}
			else
			{
				// A missing key column is an error; any other missing column copies the previous
				// column's value and sets needSave.
				bool isKey = columnIndex == 0;
				if (isKey)
				{
					hasError = true;
					break;
				}

				stringRow[columnIndex] = stringRow[columnIndex - 1];
				needSave = true;
			}
		}

		string key = stringRow[0];
		if (key != null)
		{
			// The key must start with a letter or underscore followed by at least one letter,
			// digit or underscore, so a one-character key fails; only the start is anchored, so
			// "ab-c" still matches.
			Regex parser = new Regex(@"^[_a-zA-Z][_a-zA-Z0-9]+");
			if (!parser.IsMatch(key))
			{
				hasError = true;
			}
		}
		
		if (!hasError)
		{
			stringList.Add(stringRow);
		}
	}

	/// <summary>
	/// Splits a line on each quote-comma-quote sequence. For "A","B","C" the separators at 2 and 6
	/// give A (1..1) and B (5..5), and the remainder from 9 up to just before the last quote gives
	/// C.
	/// </summary>
	void LoadStringCsvLine(List<string[]> stringList, int columnCount, string line)
	{
		if (string.IsNullOrEmpty(line))
		{
			return;
		}
		
		var stringRow = new string[columnCount];

        // Index just inside the first quote and index just inside the last quote of the whole
        // line.
        int firstQuotationPosition = line.IndexOf("\"") + 1;
        int endQuotationPosition = line.LastIndexOf("\"") - 1;
		
        int columnSeperatorPosition = -1;
        int columnIndex = 0;
        while (true)
        {
            // ","
            int separatorPosition = line.IndexOf("\",\"", columnSeperatorPosition + 1);

            // 정상적
            if (separatorPosition > -1)
            {
                int startPosition = columnIndex != 0 ? columnSeperatorPosition + 3 : firstQuotationPosition;
                int endPosition = separatorPosition - 1;
                stringRow[columnIndex] = line.Substring(startPosition, endPosition - startPosition + 1);

                columnSeperatorPosition = separatorPosition;
                columnIndex++;
            }
            else
            {
                int startPosition = columnSeperatorPosition + 3;
                int endPosition = endQuotationPosition;
                // A line without any quote gives an end of -2 and is skipped without adding a row.
                if (startPosition < 0 || endPosition < 0)
                {
                    return;
                }
                stringRow[columnIndex] = line.Substring(startPosition, endPosition - startPosition + 1);
                break;
            }
        }

		stringList.Add(stringRow);
	}
}

/// <summary>
/// Adds a sync file name and a default value to the CSV loader; no member shown here reads them, so
/// loading behaves exactly as in LocalizeStringCsv&lt;T&gt;.
/// </summary>
public class LocalizeStringCsvSyncExtend<T, U> : LocalizeStringCsv<T>
{
	string mSyncFileName;
	
	U mDefaultValue;
	
	public LocalizeStringCsvSyncExtend(StringType stringType, LocalizeStringCsv.Prefix prefix, string syncFileName, U defaultValue)
	: base(stringType, prefix)
	{
		mSyncFileName = syncFileName;
		mDefaultValue = defaultValue;
	}
}

/// <summary>
/// Prebuilt string table read by GetLocalizedStringDataDicByTable in both loaders.
/// </summary>
public class LocalizeStringTable : ScriptableObject
{
	public M2StringData[] Datas;
}

public class LocalizeStringXml : LocalizeString
{
	LocalizeStringXml.Prefix mPrefix;

	/// <summary>
	/// Index into the document's top-level child nodes; the default of 1 skips the first child,
	/// such as an XML declaration.
	/// </summary>
	int mRootNodeIndex;
	
    public LocalizeStringXml(StringType stringType, LocalizeStringXml.Prefix prefix, int rootNodeIndex = 1)
    : base(LocalizeType.StringXml, stringType)
	{
		mPrefix = prefix;
		mRootNodeIndex = rootNodeIndex;
	}

	/// <summary>
	/// Values are attribute indices: ID is the first attribute and NAME the second, the reverse of
	/// the CSV Prefix order.
	/// </summary>
	public enum Prefix
	{
		ID,
		NAME
	}
	
	public override Dictionary<string, M2StringData> GetLocalizedStringDataDic(SytaVia.LanguageType language)
	{
		var stringDataDic = new Dictionary<string, M2StringData>();
		
		//Load XML File
		TextAsset textAsset = Resources.Load<TextAsset>(GetLocalizedPatchPath(language));
		int idColumn = (int)LocalizeStringXml.Prefix.ID;
		int nameColumn = (int)LocalizeStringXml.Prefix.NAME;
		List<string[]> stringList = GetStringList(textAsset);
		for (int index = 0; index < stringList.Count; index++)
		{
			var stringRow = stringList[index];
			
			M2StringData data = default(M2StringData);
			
			//ID
			int id = 0;
			// For <row a="5" b="KEY" c="Text"/> this gives ID 5, NAME KEY and STRING Text; with
			// only two attributes, NAME and STRING are the same value.
			int.TryParse(stringRow[idColumn], out id);
			data.ID = id;
			
			//NAME
			data.NAME = stringRow[nameColumn];
			
			//STRING
			data.STRING = stringRow[stringRow.Length - 1].Replace("\\n", "\n");
			
			stringDataDic.Add(data.NAME, data);
		}
		
		return stringDataDic;
	}

	public override Dictionary<string, M2StringData> GetLocalizedStringDataDicByTable(SytaVia.LanguageType language)
	{
		var stringDataDic = new Dictionary<string, M2StringData>();
		
		string languageCode = language.ToString().ToUpper();
		string languageSubpath = string.Format("Patch/LOCALIZATION/{0}/String/", languageCode);
		var stringTable = ResourceMgr.Instance.LoadData<LocalizeStringTable>(languageSubpath, GetLocalizedFileName(language), false, false, false, false);
		if (stringTable != null)
		{
			for (int i = 0, iCount = stringTable.Datas.Length; i < iCount; ++i)
			{
				var data = stringTable.Datas[i];
				stringDataDic.Add(data.NAME, data);
			}
			
			Resources.UnloadAsset(stringTable);	// Ready - Load table resource then close
		}
		
		return stringDataDic;
	}

	List<string[]> GetStringList(TextAsset textAsset)
	{
		string nodeName = null;
		string[] attributeNames = null;
		string[] attributeTypes = null;
		bool hasError = false;
		return GetStringList(textAsset, false, ref nodeName, ref attributeNames, ref attributeTypes, ref hasError);
	}

	List<string[]> GetStringList(TextAsset textAsset, ref string nodeName, ref string[] attributeNames, ref string[] attributeTypes, ref bool hasError)
	{
		return GetStringList(textAsset, true, ref nodeName, ref attributeNames, ref attributeTypes, ref hasError);
	}

	List<string[]> GetStringList(TextAsset textAsset, bool checkValid, ref string nodeName, ref string[] attributeNames, ref string[] attributeTypes, ref bool hasError)
	{
        var stringList = new List<string[]>();

		if (textAsset == null)
		{
			Debug.LogErrorFormat("{0} 없음", StringType);
			return stringList;
		}

		var xmlDoc = new System.Xml.XmlDocument();
		// With no resolver, external DTDs and entities are not fetched while loading.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(textAsset.text);

		System.Xml.XmlNode nodeRoot = xmlDoc.ChildNodes[mRootNodeIndex];
		// The root's name and its attribute names and values are returned to validating callers
		// through the ref parameters.
		nodeName = nodeRoot.Name;

		int count = nodeRoot.Attributes.Count;
		attributeNames = new string[count];
		attributeTypes = new string[count];
		for (int i = 0; i < attributeNames.Length; ++i)
		{
			attributeNames[i] = nodeRoot.Attributes[i].Name;
			attributeTypes[i] = nodeRoot.Attributes[i].Value;
		}

		// Each child of the root becomes one row; nodes without attributes, such as comments or
		// text, are skipped by the line handlers because their Attributes is null.
		var nodes = nodeRoot.ChildNodes;

		if (checkValid)
		{
	        for (int i = 0; i < nodes.Count; ++i)
	        {
				var node = nodes[i];
				CheckStringXmlLine(stringList, node, ref hasError);
				if (hasError)
				{
					Debug.LogErrorFormat("{0} ({1}) : {2} -> 오류", StringType, i + 1, node.OuterXml);
					break;
				}
	        }
		}
		else
		{
	        for (int i = 0; i < nodes.Count; ++i)
	        {
				var node = nodes[i];
				LoadStringXmlLine(stringList, node);
	        }
		}

        return stringList;
	}

	void CheckStringXmlLine(List<string[]> stringList, System.Xml.XmlNode node, ref bool hasError)
	{
		if (node == null || node.Attributes == null)
		{
			return;
		}

		int count = node.Attributes.Count;
		var checkStringRow = new string[count];
		for (int attributeIndex = 0; attributeIndex < count; ++attributeIndex)
		{
			var attribute = node.Attributes[attributeIndex];
			string str = attribute.Value;
            if (str == null)
            {
                hasError = true;
                break;
            }

			bool isID = attributeIndex == 0;
			if (isID)
			{
				// As in the CSV check, a first attribute equal to an earlier row's first value is
				// treated as a duplicate and rejected.
				bool isValid = stringList.Exists(x => x[attributeIndex] == str);
				if (isValid)
				{
					// STR : 기존 Key 로 판별
					// STRING : 기존 Key 로 판별
					// SOUND : File path
					hasError = true;
					break;
				}
			}

            checkStringRow[attributeIndex] = str;
        }

        if (!hasError)
        {
            stringList.Add(checkStringRow);
        }

	}

	void LoadStringXmlLine(List<string[]> stringList, System.Xml.XmlNode node)
	{
		if (node == null || node.Attributes == null)
		{
			return;
		}

		int count = node.Attributes.Count;
		var stringRow = new string[count];
		for (int attributeIndex = 0; attributeIndex < count; ++attributeIndex)
		{
			var attribute = node.Attributes[attributeIndex];
			string str = attribute.Value;
            stringRow[attributeIndex] = str;
		}

		stringList.Add(stringRow);
	}
}
