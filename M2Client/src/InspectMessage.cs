/*
 * Parses XML text into static inspection settings: a minimum version, two flags, an update URL and
 * a message, all read from AOS-named elements under InspectMessage. Fields are read in order, and
 * any failure is logged rather than thrown. A missing node therefore stops the rest, but values
 * already set are kept, and the others keep their defaults.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public static class InspectMessage {

	private static string mMinVersion = "0";
	public static string MinVersion {
		get {
			return mMinVersion;
		}
	}

	private static bool mInspectFlag = false;
	public static bool InspectFlag {
		get {
			return mInspectFlag;
		}
	}

    private static bool mInspectTitleFlag = false;
    public static bool InspectTitleFlag
    {
        get
        {
            return mInspectTitleFlag;
        }
    }

    private static string mMessage = "NONE";
    public static string Message
    {
        get
        {
            return mMessage;
        }
    }
	
	private static string mUpdateURL = "NONE";
	public static string UpdateURL {
		get {
			return mUpdateURL;
		}
	}
	
	public static void LoadInspectMessageXml(string text)
	{
        // Null or empty text leaves every setting unchanged.
        if (string.IsNullOrEmpty(text)) return;
        using (StringReader stream = new StringReader(text))
        {
            using (XmlTextReader Reader = new XmlTextReader(stream))
            {
                // With no resolver on the reader or the document, external references in the XML
                // are not resolved while loading.
                Reader.XmlResolver = null;
                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(Reader);
                	
                    XmlNode MinVersionNode = xmldoc.SelectSingleNode("InspectMessage/MinAOSVersion");
                    mMinVersion = MinVersionNode.InnerText;
                	
                    XmlNode InspectFlagNode = xmldoc.SelectSingleNode("InspectMessage/AOSInspectFlag");
                    // The match ignores case through ToUpper. Any other text leaves the flag as it
                    // was, so a flag set true by an earlier call is never reset to false here.
                    if(InspectFlagNode.InnerText.ToUpper().Equals("TRUE"))
                    {
                        mInspectFlag = true;
                    }

                    XmlNode InspectTitleFlagNode = xmldoc.SelectSingleNode("InspectMessage/AOSInspectTitleFlag");
                    if (InspectTitleFlagNode.InnerText.ToUpper().Equals("TRUE"))
                    {
                        mInspectTitleFlag = true;
                    }
                    
                    XmlNode UpdateURLNode = xmldoc.SelectSingleNode("InspectMessage/Update/AOSURL");
                    mUpdateURL = UpdateURLNode.InnerText;

                    XmlNode MessageNode = xmldoc.SelectSingleNode("InspectMessage/Message");
                    mMessage = MessageNode.InnerText;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
	}	
}
