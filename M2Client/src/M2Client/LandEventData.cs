/*
 * Client copy of a land event stage sent by the server, with clear state, expiry and the related
 * player. LandData asks HasEvent to decide whether its actions are blocked.
 */
using System;

using SytaVia;
using M2;

namespace M2Client
{
	public class LandEventData
	{
		public M2Int64 LandId;
		public M2Int LandTableId;
		public LandEventStageType EventType;
		public DateTime ExpiredTime;
		public M2Int64 LandEventSequence;
		public bool Clear;
		public M2Int ClearCount;
		public int EventLevel;
		public M2Client.SimplePcData SimplePcData;

		public LandEventData(LandEventStageCln landEventStage)
		{
			SetServerData(landEventStage);
		}

		private void SetServerData(LandEventStageCln landEventStage)
		{
			LandId = landEventStage.LandId;
			LandTableId = landEventStage.TableId;
			EventType = landEventStage.Type;
			ExpiredTime = landEventStage.ExpiredTime;
			Clear = landEventStage.Clear;
			ClearCount = landEventStage.ClearCount;
			EventLevel = landEventStage.LandEventLevel;
			LandEventSequence = landEventStage.Sequence;
			// SimplePcData stays null when the server sends no player.
			if (landEventStage.SimplePcData != null)
			{
				SimplePcData = new SimplePcData(landEventStage.SimplePcData);
			}
		}

		public long GetLandEventSequence()
		{
			return LandEventSequence;
		}

		public int GetMaxClearCount()
		{
			// The event type's enum name is used as the key into the Land_Event_Type table.
			Land_Event_Type_Data landEventTypeData = M2TableDB.Land_Event_Type.GetDataByTYPE(EventType.ToString());
			return landEventTypeData.CLEAR_COUNT;
		}

		public void ClearLandOnce()
		{
			// The count never drops below zero.
			if (ClearCount > 0)
			{
				ClearCount -= 1;
			}
		}

		public bool HasEvent()
		{
			// An event ends once it is cleared or once ExpiredTime is earlier than the current
			// time.
			if (Clear == true)
			{
				return false;
			}

			if (ExpiredTime < TimeUtil.GetCurrentDateTime())
			{
				return false;
			}

			return true;
		}
	}
}
