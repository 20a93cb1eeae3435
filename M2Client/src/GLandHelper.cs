/*
 * Resolves land table rows into display names and icons, and fetches per-land state for whichever
 * player is being viewed. Each name lookup by table id fetches the Land row and passes its STRING
 * through M2Util.OutputString. GetLandData and GetLandEventData read from HostPlayer while
 * User.Instance.IsVisit is set, otherwise from the local Player. IsAvailableLandEvent accepts an
 * event only when it exists, is not cleared and has not expired.
 */
using UnityEngine;
using M2Client;
using SytaVia;
using LandData = M2Client.LandData;

public static class GLandHelper {
	public static string GetName (int tableId) {
		Land_Data data = M2TableDB.Land.GetDataByID (tableId);
		return GetName (data);
	}

	public static string GetName (Land_Data data) {
		return M2Util.OutputString (data.STRING);
	}

	public static string GetName (int tableId, int index) {
		Land_Data data = M2TableDB.Land.GetDataByID (tableId);
		return GetName(data, index);
	}

	public static string GetName(Land_Data data, int index)
	{
		string dataName = M2Util.OutputString(data.STRING);
		// The index and the localized land name are both fed into the LAND_TOP_NORMAL format
		// string.
		return M2Util.OutputStringFormat(M2StrID.LAND_TOP_NORMAL, index, dataName);
	}

	public static string GetBroadCastLandName(Land_Data data)
	{
		return M2Util.OutputString(data.STRING);
	}

	public static string GetLandName (int tableId) {
		Land_Data data = M2TableDB.Land.GetDataByID (tableId);
		return M2Util.OutputString (data.STRING);
	}

	public static Texture GetLandIcon (Land_Data landTableData) {
		if (landTableData == null) {
			// A null row yields a null texture rather than attempting a resource load.
			return null;
		}
		Texture landTexture = ResourceMgr.LoadTexture (landTableData.ICON);
		
		return landTexture;
	}

	public static LandData GetLandData (int landIndex) {
		if (User.Instance.IsVisit) {
			return HostPlayer.Instance.GetLandData (landIndex);
		}

		return Player.Instance.GetLandData (landIndex);
	}

	public static LandEventData GetLandEventData (int landIndex) {
		if (User.Instance.IsVisit) {
			return HostPlayer.Instance.GetLandEventData (landIndex);
		}

		return Player.Instance.GetLandEventData (landIndex);
	}

	public static int GetMaxLandEventClearCount (LandEventStageType eventType) {
		// The table is keyed by the enum member's name string, so renaming a LandEventStageType
		// member breaks this lookup.
		Land_Event_Type_Data tableData = M2TableDB.Land_Event_Type.GetDataByTYPE (eventType.ToString());
		return (int)tableData.CLEAR_COUNT;
	}

	public static bool IsAvailableLandEvent (LandEventStageCln landEventData) {
		if (landEventData == null) {
			return false;
		}

		if (landEventData.Clear) {
			return false;
		}

		// The comparison is strict, so an event whose expiry equals the current time still counts
		// as available.
		if (landEventData.ExpiredTime < TimeUtil.GetCurrentDateTime ()) {
			return false;
		}

		return true;
	}
}
