/*
 * Reads and writes objects as XML with XmlSerializer, from files, Resources text assets or
 * strings. Every read path builds its XmlReader with CreateReaderSettings. Only LoadFromString
 * takes its serializer from the per-type cache; Save and Load build a new one on each call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/** 
XMLのシリアライズ用ヘルパークラス。
シリアライザがキャッシュされて使い回される。
 */

public static class XmlUtil
{
    /// <summary>
    /// Returns false only for IOException; other exceptions from the serializer propagate to the
    /// caller.
    /// </summary>
    public static bool Save<T>(string path, T obj)
    {
		try
		{
	        using (StreamWriter sw = new StreamWriter(path))
	        {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
	            xmlSerializer.Serialize(sw, obj);
				return true;
	        }
		}
		catch (IOException) {
			return false;
		}
    }


	/// <summary>
	/// Any failure, whether a missing file or bad XML, returns null, and a root of another type
	/// also yields null through as T.
	/// </summary>
	public static T Load<T>(string path) where T : class
	{
        try
        {
            using (StreamReader sr = new StreamReader(path))
            using (XmlReader xr = XmlReader.Create(sr, CreateReaderSettings()))
			{
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                return xmlSerializer.Deserialize(xr) as T;
			}
        }
        catch (Exception)
        {
        }
        return null;
    }
	

    public static T LoadFromResource<T>(string name) where T : class
    {
        // Returns null when ResourceMgr gives nothing, or gives something that is not a TextAsset.
        TextAsset textAsset = ResourceMgr.Instance.Load(name, typeof(TextAsset)) as TextAsset;
        if (textAsset == null)
        {
            return null;
        }
        return LoadFromTextAsset<T>(textAsset);
    }

    /// <summary>
    /// Swallows any exception from LoadFromString and returns null instead.
    /// </summary>
    public static T LoadFromTextAsset<T>(TextAsset textAsset) where T : class
    {
        try
        {
            return LoadFromString<T>(textAsset.text);
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Unlike the other loaders, this one lets parse exceptions reach the caller.
    /// </summary>
    public static T LoadFromString<T>(string str) where T : class
    {
        using (var sr = new StringReader(str))
        using (var xr = XmlReader.Create(sr, CreateReaderSettings()))
        {
            return GetSerializer<T>().Deserialize(xr) as T;
        }
    }

    // 外部エンティティを解決しない読み込み設定。
    static XmlReaderSettings CreateReaderSettings()
    {
        var settings = new XmlReaderSettings();
        settings.XmlResolver = null;
        return settings;
    }

    // シリアライザをキャッシュしておく。
    static Dictionary<Type, XmlSerializer> mSerializers = new Dictionary<Type, XmlSerializer>();
    /// <summary>
    /// The cache is keyed by typeof(T): the first call for a type builds its serializer, and later
    /// calls reuse it.
    /// </summary>
    public static XmlSerializer GetSerializer<T>()
    {
        XmlSerializer serializer;
        if (mSerializers.TryGetValue(typeof(T), out serializer))
        {
            return serializer;
        }
        Type type = typeof(T);
        serializer = new XmlSerializer(type);
        mSerializers[type] = serializer;
        return serializer;
    }
}
