/*
 * Holds game settings that arrive as a list of name and value pairs; SetConfigInfo walks the list
 * once and stores each recognised entry in a static property for other code to read. Integer
 * settings that fail to parse are logged and keep their previous value, unknown names are logged
 * and skipped, and a later duplicate entry overwrites an earlier one.
 */
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

public static class M2GameConfigInfo
{
	public static M2Int EventSpotResetTime
	{
		get;
		private set;
	}

	public static M2Int FriendShipResetTime
	{
		get;
		private set;
	}

	public static string NoticeUrl
	{
		get;
		private set;
	}

	public static void SetConfigInfo(List<SharedConfigInfo> configData)
	{
		for (int i = 0; i < configData.Count; i++)
		{
			GameConfigType name = configData[i].Name;
			switch (name)
			{
			case GameConfigType.EVENT_SPOT_RESET:
			{
				int num = 0;
				// A value that does not parse as an int, such as "1.5" or "abc", is only logged
				// and leaves the property unchanged.
				if (int.TryParse(configData[i].Value, out num))
				{
					M2GameConfigInfo.EventSpotResetTime = num;
				}
				else
				{
					Debug.LogErrorFormat("Value of SharedConfigInfo is Error - Type : {0}", new object[]
					{
						configData[i].Name
					});
				}
				break;
			}
			case GameConfigType.FRIENDSHIP_RESET:
			{
				int num = 0;
				if (int.TryParse(configData[i].Value, out num))
				{
					M2GameConfigInfo.FriendShipResetTime = num;
				}
				else
				{
					Debug.LogErrorFormat("Value of SharedConfigInfo is Error - Type : {0}", new object[]
					{
						configData[i].Name
					});
				}
				break;
			}
			// The text is stored as given, with no parsing or check.
			case GameConfigType.NOTICE_URL:
				M2GameConfigInfo.NoticeUrl = configData[i].Value;
				break;
			default:
				Debug.LogErrorFormat("Type of SharedConfigInfo is unhandled type({0})", new object[]
				{
					configData[i].Name
				});
				break;
			}
		}
	}
}
