/*
 * Holds the app's bundle version, revision and build flag as static values with built-in defaults,
 * replaced once by LoadAppConfigXml from the AppConfig text resource, and combines them into a
 * display version string. Callers should run LoadAppConfigXml before reading the properties, or
 * they get the defaults.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public static class AppConfig{
	
	private static string mBundleVersion = "1.0.1";
	public static string BundleVersion{
		get{
			return mBundleVersion;
		}
	}
	
	private static int mIntmRevision = 0;
	public static int IntRevision {
		get {
			return mIntmRevision;
		}
	}
	
	private static string mRevision = "NONE";
	public static string Revision {
		get {
			return mRevision;
		}
	}
	
	private static string mBuildFlag = "NONE";
	public static string BuildFlag {
		get {
			return mBuildFlag;
		}
	}
	
	public static string Version
	{
		get
		{
			string[] strData = BundleVersion.Split('.');
			if(Application.isEditor)
			{
				return "Editor";
			}
			else if(strData.Length == 4)
			{
				return BundleVersion;
			}
			else
			{
				return string.Format("{0}.{1}", BundleVersion, IntRevision);
			}
			
		}
	}
	
	private static bool mIsInit = false;
	public static void LoadAppConfigXml()
	{
        // The flag is set before loading, so later calls return at once even if this one throws.
        if (mIsInit) return;
        mIsInit = true;
        TextAsset xmlText = Resources.Load<TextAsset>("AppConfig");

        using (StringReader stream = new StringReader(xmlText.text))
        {
            using (XmlTextReader Reader = new XmlTextReader(stream))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Reader);

                XmlNode BundleVersionNode = xmldoc.SelectSingleNode("AppConfig/BundleVersion");
                mBundleVersion = BundleVersionNode.InnerText;

                XmlNode RevisionNode = xmldoc.SelectSingleNode("AppConfig/Revision");
                mRevision = RevisionNode.InnerText;
                // If the revision text is not an integer, TryParse sets IntRevision to 0 while
                // Revision keeps the raw text.
                int.TryParse(mRevision, out mIntmRevision);

                XmlNode BuildFlagNode = xmldoc.SelectSingleNode("AppConfig/BuildFlag");
                mBuildFlag = BuildFlagNode.InnerText;
            }
        }       
	}
}
