/*
 * Loads a per-language XML list of resource names into a set and logs an error when a checked name
 * appears in it. The singleton needs Init before CheckValid; until then the set is empty and
 * nothing is reported. The language is fixed at Korea in the field initializer.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class BuildResourceFilter
{
	public const string BUILD_RESOURCE_FILTER_XML_PATH_FORMAT = @"Assets/Editor/BuildScripts/BuildResourceFilter/BuildResourceFilter_{0}.xml";

	private static BuildResourceFilter mInstance;
	private HashSet<string> mFilterHash = new HashSet<string>();

	private SytaVia.LanguageType mLanguage = SytaVia.LanguageType.Korea;
	public static BuildResourceFilter Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new BuildResourceFilter();
			}
			return mInstance;
		}
	}

	#region Init 
	public void Init()
	{
		ReadXml();
	}

	void ReadXml()
	{
		// Clearing first means a repeated Init replaces the set rather than adding to it.
		mFilterHash.Clear();

		// For Korea the path ends in "BuildResourceFilter_Korea.xml".
		string filePath = string.Format(BUILD_RESOURCE_FILTER_XML_PATH_FORMAT,mLanguage.ToString());
		// A missing file leaves the set empty, so every name passes.
		if(!File.Exists(filePath))
		{
			return;
		}

		XmlDocument xmlDocument = new XmlDocument();
		// A null resolver stops the loader from fetching external DTDs or entities.
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(filePath);
		
		XmlNode rootNode = xmlDocument.SelectSingleNode("Filter");
		XmlNodeList nodeList = rootNode.SelectNodes("Filter_Data");

		foreach(XmlNode node in nodeList)
		{
			string checkStr = node.Attributes.GetNamedItem("NAME").Value;
			if(!StringExt.IsNullOrEmtpyOrZero(checkStr))
			{
				// Entries are stored bare, e.g. "Assets/Foo/bar.prefab" becomes "bar", so callers
				// must pass names without folder or extension.
				checkStr = Path.GetFileNameWithoutExtension(checkStr);
				mFilterHash.Add(checkStr);
			}
		}
	}

	#endregion

	#region Check
	public void CheckValid(string fileName)
	{
		if(mFilterHash.Contains(fileName))
		{
			Debug.LogErrorFormat( "빌드에 포함되지 않는 리소스입니다. BuildResourceFilter.xml을 확인하세요. fileName : {0}, vendorType : {1}"
			                     ,fileName
			                     ,mLanguage );
		}
	}
	#endregion
}
