/*
 * Provides the generic base for the info table readers. Co_RequestTable runs as a coroutine on the
 * host MonoBehaviour. It builds the query values through InitPostData, refuses to start while a
 * download is in progress, issues a GET to the info server and parses the body as JSON. It then
 * calls the virtual UpdateData. Derived readers set mPostURL in their constructors and override
 * UpdateData to call SetSeverData, which uses reflection to copy JSON members into public fields
 * by name, recursing through nested objects, arrays, lists, dictionaries and key-value pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;
using System.Reflection;
using System.Globalization;
using SytaVia;

/// <summary>
/// T is the table key type and K the row type.
/// </summary>
public abstract class InfoTableReader<T, K> : InfoTableReaderBase
{
	/// <summary>
	/// The coroutines are started on this object, so they stop if it is destroyed or its GameObject
	/// is deactivated.
	/// </summary>
	MonoBehaviour mHostObj;
	
	/// <summary>
	/// Filled only by the derived UpdateData overloads, each of which clears it first.
	/// </summary>
	public Dictionary<T,K> TableDatas = new Dictionary<T,K>();
	
	/// <summary>
	/// Kept between requests, and InitPostData overwrites its keys before each one.
	/// </summary>
	protected Dictionary<string, string> mPostdata = new Dictionary<string, string>();
	protected string mPostURL = string.Empty;

	public InfoTableReader(MonoBehaviour hostObj)
	{
		mHostObj = hostObj;
	}

	/// <summary>
	/// Callers can yield on this method to wait until the download and the update are done.
	/// InitPostData runs before the busy check, so mPostdata is rebuilt even when the call then
	/// exits straight away.
	/// </summary>
	public override IEnumerator Co_RequestTable ()
	{
		InitPostData();

		if(IsDownloading)
		{
			yield break;
		}
		
		// Blocks a second, overlapping request from this reader until the download ends.
		IsDownloading = true;
		// Stays null unless the request succeeds, because Co_RequestInfoServer runs its callback
		// only on success.
		string tableString = null;
		// Yielding on the nested coroutine keeps this method suspended until the HTTP request
		// finishes.
		yield return mHostObj.StartCoroutine(Co_RequestInfoServer(mPostURL, mPostdata, value =>
		                                                          {
			tableString = value;
		}));
		
		// Cleared as soon as the download ends, whether or not any text arrived.
		IsDownloading = false;
		
		// A failed request or the literal body null ends the call quietly, and the previous table
		// and sequence stay in place.
		if(tableString == null || tableString == "null")
			yield break;
		
		JSONNode wrapper = JSON.Parse(tableString);
		if(wrapper == null)
		{
			Debug.LogErrorFormat("JSON Parse failed. : Url - {0}, text - {1}", new object[]{mPostURL, tableString});
			yield break;
		}
		
		// AsObject gives null when the root is not a JSON object, for example a top-level array.
		JSONClass jsonObject = wrapper.AsObject;
		if(jsonObject == null)
		{
			Debug.LogErrorFormat("Request {0} Table - json parse error", typeof(T).Name);
			yield break;
		}

		// False means the derived reader did not find its expected list.
		if(!UpdateData(jsonObject))
		{
			Debug.LogErrorFormat("Info Table Data Error - {0}", tableString);
		}
	}

	/// <summary>
	/// Builds the URL as the configured info server URL combined with replaceUrl, followed by a
	/// question mark and the encoded send data, then issues a GET. The body goes to ouputCallback
	/// only on success; on any error the callback never runs.
	/// </summary>
	private IEnumerator Co_RequestInfoServer(string replaceUrl, Dictionary<string, string> sendData, Action<string> ouputCallback)
	{
		// Without a configured info server URL, nothing is sent.
		if(StringExt.IsNullOrEmtpyOrZero(PatchConfig.InGameInfoServerUrl))
		{
			Debug.LogErrorFormat("{0} error - PatchConfig.FrontInfoUrl is null", new object[]{replaceUrl});
			yield break;
		}

		string url = PatchConfig.UrlCombine(PatchConfig.InGameInfoServerUrl, replaceUrl);
		url = string.Format("{0}?{1}", new object[]{url, HttpTextDownloader.ConvertGetData(sendData)});
		using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
		{
			// UnityWebRequest.timeout is in seconds, so this is a five second limit.
			webRequest.timeout = 5;
			
			yield return webRequest.Send();
			if(webRequest.isError == true)
			{
				string log = string.Format("Info Data Download Error - {0}", webRequest.error);
				// Errors whose text is exactly Request timeout are not logged, while every other
				// error message is.
				if(webRequest.error == "Request timeout")
				{
				}
				else
				{
					Debug.LogErrorFormat(log);	
				}
			}
			else
			{
				// The raw body is passed on as text, and Co_RequestTable parses it.
				ouputCallback(webRequest.downloadHandler.text);
			}
		}
	}

	/// <summary>
	/// The base version stores nothing and reports success, and derived readers override it.
	/// </summary>
	public virtual bool UpdateData(JSONClass jsonObject)
	{
		return true;
	}

	/// <summary>
	/// Copies jsonObject into dataObject by matching each public field name to a JSON key. Ints,
	/// doubles and bools go through SimpleJSON's As conversions, Int64 through long.TryParse (which
	/// leaves 0 on failure), and DateTime through ParseExact with yyyyMMddHHmm in cultureInfo.
	/// Fields of unsupported types are logged and left unchanged.
	/// </summary>
	protected static void SetSeverData(JSONClass jsonObject, Type dataType, object dataObject, CultureInfo cultureInfo)
	{
		FieldInfo[] fieldInfos = dataType.GetFields();
		
		for(int i = 0 ; i < fieldInfos.Length ; i++)
		{
			// Looks the same field up again by its name.
			FieldInfo fieldInfo = dataType.GetField(fieldInfos[i].Name);
			Type fieldType = fieldInfos[i].FieldType;
			// Null for fields that are not arrays, so a null JSON value for a scalar goes through
			// the default branch below.
			Type elementType = fieldType.GetElementType();
			
			// Only a null Value or the text null is handled here; other values, including empty
			// text, fall through to conversion.
			if(jsonObject[fieldInfos[i].Name].Value == null || jsonObject[fieldInfos[i].Name].Value == "null")
			{
				switch(Type.GetTypeCode(elementType))
				{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Double:
					// Numeric array fields are reset to an empty array of their element type.
					fieldInfo.SetValue(dataObject, Array.CreateInstance(elementType, 0));
					break;
					
				// Non-numeric element types, including string, bool and object arrays, as well as
				// scalar fields, are set to null.
				default:
					fieldInfo.SetValue(dataObject, null);
					break;
				}
				continue;
			}
			
			if(true == fieldType.IsArray)
			{
				switch (Type.GetTypeCode(elementType))
				{
				case TypeCode.Int32:
					{
						// Null items are skipped, so the result can be shorter than the JSON
						// array: [1, null, 3] becomes {1, 3}.
						JSONArray jsonArray = jsonObject[fieldInfos[i].Name].AsArray;
						List<int> convList = new List<int>();
						for(int j = 0 ; j < jsonArray.Count; j++)
						{
							if(jsonArray[j].Value == "null")
								continue;
							convList.Add(jsonArray[j].AsInt);
						}
						fieldInfo.SetValue(dataObject, convList.ToArray());
					}
					break;
					
				case TypeCode.String:
					{
						JSONArray jsonArray = jsonObject[fieldInfos[i].Name].AsArray;
						List<string> convList = new List<string>();
						for(int j = 0 ; j < jsonArray.Count; j++)
						{
							if(jsonArray[j].Value == "null")
								continue;											
							convList.Add(jsonArray[j].Value);								
						}
						fieldInfo.SetValue(dataObject, convList.ToArray());							
					}
					break;
					
				case TypeCode.Object:
					{
						JSONArray jsonArray = jsonObject[fieldInfos[i].Name].AsArray;
						// Unlike the int and string cases, the array keeps the JSON length and
						// holds null where an item was null.
						Array array = Array.CreateInstance(elementType, jsonArray.Count);
						
						for(int arrayIndex = 0 ; arrayIndex < jsonArray.Count; arrayIndex++)
						{
							if(jsonArray[arrayIndex].Value == "null")
							{
								array.SetValue(null, arrayIndex);
							}
							else
							{                                        
								object arrayObject = Activator.CreateInstance(elementType);
								// Each item is a fresh instance of the element type, filled by the
								// same reflective walk.
								SetSeverData(jsonArray[arrayIndex].AsObject, elementType, arrayObject, cultureInfo);
								array.SetValue(arrayObject, arrayIndex);  
							}                                   
						}                                
						fieldInfo.SetValue(dataObject, array);
					}
					break;
					
				default:
					// Other element types are logged and leave the field unchanged.
					Debug.LogErrorFormat("elementType Error - {0}", Type.GetTypeCode(elementType));
					break;
				}
			}
			else
			{
				// Scalar fields switch on their own type code, because elementType is null for
				// them.
				switch (Type.GetTypeCode(fieldInfo.FieldType))
				{
				case TypeCode.Int32:
				fieldInfo.SetValue(dataObject, jsonObject[fieldInfos[i].Name].AsInt);
				break;
				
				case TypeCode.Int64:
				{
					long value = 0;
					// The string cast takes the node text; non-numeric or out-of-range text leaves
					// 0.
					long.TryParse((string)jsonObject[fieldInfos[i].Name], out value);
					fieldInfo.SetValue(dataObject, value);
				}
				break;
				
				case TypeCode.String:
				fieldInfo.SetValue(dataObject, jsonObject[fieldInfos[i].Name].Value);
				break;
				
				case TypeCode.Boolean:
				fieldInfo.SetValue(dataObject, jsonObject[fieldInfos[i].Name].AsBool);
				break;
				
				case TypeCode.Byte:
				// The cast truncates in the default unchecked context, so 300 becomes 44.
				fieldInfo.SetValue(dataObject, (byte)jsonObject[fieldInfos[i].Name].AsInt);								
				break;
				
				case TypeCode.DateTime:
				// When IsNullOrEmtpyOrZero accepts the text, the field gets DateTime.MaxValue and
				// an error is logged.
				if(StringExt.IsNullOrEmtpyOrZero(jsonObject[fieldInfos[i].Name].Value))
				{
					fieldInfo.SetValue(dataObject, DateTime.MaxValue);
					Debug.LogErrorFormat("Date value is null - Data Type : {0}, Value Name : {1}, Data : {2}",
					                     dataType.Name,
					                     fieldInfos[i].Name,
					                     jsonObject);
				}
				else
				{
					// Text that does not match yyyyMMddHHmm exactly throws FormatException, which
					// ends the whole fill.
					fieldInfo.SetValue(dataObject, DateTime.ParseExact(jsonObject[fieldInfos[i].Name].Value, "yyyyMMddHHmm", cultureInfo));
				}
				break;
				
				case TypeCode.Double:
				fieldInfo.SetValue(dataObject, jsonObject[fieldInfos[i].Name].AsDouble); 
				break;
				
				case TypeCode.Object:
				{
					// Only List<int> and lists of object types are read, and other element types
					// are logged.
					if(fieldInfo.FieldType.IsGenericType && fieldInfo.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{                                
						Type[] listGenericArguments = fieldInfo.FieldType.GetGenericArguments();
						switch(Type.GetTypeCode(listGenericArguments[0]))
						{
						case TypeCode.Int32:
						{
							JSONArray jsonArray = jsonObject[fieldInfos[i].Name].AsArray;
							IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(listGenericArguments[0]));
							
							for(int arrayIndex = 0 ; arrayIndex < jsonArray.Count; arrayIndex++)
							{	
								// Null items are not skipped here; any item AsInt cannot read
								// becomes 0.
								list.Add(jsonArray[arrayIndex].AsInt);
							}
							
							fieldInfo.SetValue(dataObject, list);
						}
						break;
						
						case TypeCode.Object:
						{
							JSONArray jsonArray = jsonObject[fieldInfos[i].Name].AsArray;
							IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(listGenericArguments[0]));
							
							for(int arrayIndex = 0 ; arrayIndex < jsonArray.Count; arrayIndex++)
							{
								// Each item gets a new instance of the list's type argument,
								// filled recursively.
								object arrayObject = Activator.CreateInstance(listGenericArguments[0]);
								SetSeverData(jsonArray[arrayIndex].AsObject, listGenericArguments[0], arrayObject, cultureInfo);		
								list.Add(arrayObject);									
							}
							
							fieldInfo.SetValue(dataObject, list);
						}
						break;
						
						default:
							Debug.LogErrorFormat("List elementType Error - {0}", Type.GetTypeCode(fieldInfo.FieldType));
							break;
						}
					}
					else if(fieldInfo.FieldType.IsGenericType && fieldInfo.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
					{
						Type[] dictGenericArguments = fieldInfo.FieldType.GetGenericArguments();
						
						JSONClass jsonArray = jsonObject[fieldInfos[i].Name].AsObject;
						IDictionary dictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(dictGenericArguments));
						IEnumerator enumerator = jsonArray.GetEnumerator();
						
						while(enumerator.MoveNext())
						{
							KeyValuePair<string, JSONNode> arrayObject = (KeyValuePair<string, JSONNode>)enumerator.Current;
							
							object value = null;
							switch(Type.GetTypeCode(dictGenericArguments[1]))
							{
							case TypeCode.String:
								value = arrayObject.Value.Value;
								break;
							case TypeCode.Int32:
								value = arrayObject.Value.AsInt;
								break;
							case TypeCode.Int64:
							{
								long longValue = 0;
								long.TryParse((string)arrayObject.Value, out longValue);
								value = longValue;
							}
							break;
							case TypeCode.Boolean:
								value = arrayObject.Value.AsBool;
								break;
							case TypeCode.Byte:
								value = (byte)arrayObject.Value.AsInt;
								break;
							default:
								Debug.LogErrorFormat("elementDic value Error - {0}", Type.GetTypeCode(dictGenericArguments[1]));
								// Skips this member, so a value type with no handler leaves the
								// dictionary without it.
								continue;
							}
							
							dictionary[arrayObject.Key] = value;
						}
						
						fieldInfo.SetValue(dataObject, dictionary);
					}
					else if(fieldInfo.FieldType.IsGenericType && fieldInfo.FieldType.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
					{
						Type[] kvpGenericArguments = fieldInfo.FieldType.GetGenericArguments();
						
						JSONClass jsonArray = jsonObject[fieldInfos[i].Name].AsObject;
						
						object[] setValues = new object[2];
						
						int hash = 0;
						
						foreach(KeyValuePair<string, JSONNode> mine in jsonArray)
						{
							switch(Type.GetTypeCode(kvpGenericArguments[hash]))
							{
							case TypeCode.Int32:
								// An enum side (DayOfWeek, StageType) has this type code too; the binder takes
								// it only as a value of the enum, not as the int.
								setValues[hash] = kvpGenericArguments[hash].IsEnum ? Enum.ToObject(kvpGenericArguments[hash], mine.Value.AsInt) : mine.Value.AsInt;
								break;
							case TypeCode.Int64:
							{
								long longValue = 0;
								long.TryParse((string)mine.Value, out longValue);
								setValues[hash] = longValue;
							}
							break;
							case TypeCode.String:
								setValues[hash] = mine.Value.Value;
								break;
							case TypeCode.Byte:
								setValues[hash] = (byte)mine.Value.AsInt;
								break;
							case TypeCode.Boolean:
								setValues[hash] = mine.Value.AsBool;
								break;								
							case TypeCode.Object:
							{
								// Any side with the Object type code is read as an int array,
								// taken from the member with that key.
								JSONArray valueArray = jsonObject[fieldInfos[i].Name][mine.Key].AsArray;
								List<int> convList = new List<int>();
								for(int j = 0 ; j < valueArray.Count; j++)
								{
									if(valueArray[j].Value == "null")
										continue;
									convList.Add(valueArray[j].AsInt);
								}
								setValues[hash] = convList.ToArray();
							}	
							break;
							default:
								break;
							}
							
							hash++;	
						}
						
						// A side whose type has no matching case stays null in setValues.
						object tempValue = Activator.CreateInstance(typeof(KeyValuePair<,>).MakeGenericType(kvpGenericArguments), setValues[0], setValues[1]);
						fieldInfo.SetValue(dataObject, tempValue);
					}
					else
					{
						// Any other class or struct is built with its parameterless constructor
						// and filled recursively.
						object subDataObject = Activator.CreateInstance(fieldInfo.FieldType);
						SetSeverData(jsonObject[fieldInfos[i].Name].AsObject, fieldInfo.FieldType, subDataObject, cultureInfo);
						fieldInfo.SetValue(dataObject, subDataObject);							
					}
				}
				break;
				
				default:
				Debug.LogErrorFormat("elementType Error - {0}", Type.GetTypeCode(fieldInfo.FieldType));
				break;
				}
			}				
		}
	}
}
