/*
 * Models one land plot on the client: its slot, table row, production timer, remaining output and
 * shield time. The server constructor and SetServerData load it from the server record, and the
 * other constructors build an empty slot or a reward preview. A LandEventData object can be
 * attached. While its event is active, assembling, harvesting and guild help are all blocked. The
 * harvest checks read the produced item's category and ask the Player singleton about asset caps.
 * CheckIsCanHelp resets the land-help requests once a day at 03:00 server local time.
 */
using System;

using SytaVia;
using M2;

namespace M2Client
{
	public class LandData : System.ICloneable, IGrade
	{
		public M2Int64 Dbid;
		public M2Int Index;
		public M2Int Grade;
		public M2Int TableId;
		public System.DateTime ProduceCompleteTime;
		public System.DateTime ShieldFinishTime;
		private LandEventData mLandEventData;
		public int RemainProduce;
		public bool IsCanAskHelp;

		private Land_Data mLandTableData;
		private int mProduceAmount;

		/// <summary>
		/// Empty slot: a TableId of 0 marks no land, which ProduceAmount and SetServerData treat as
		/// "nothing here".
		/// </summary>
		public LandData(int index)
		{
			Dbid = 0;
			Index = index;
			TableId = 0;
			Grade = 0;
			IsCanAskHelp = false;
		}

		/// <summary>
		/// Reward preview: only TableId and Grade are set, and Dbid and Index stay at their
		/// defaults.
		/// </summary>
		public LandData(RewardLand land)
		{
			TableId = land.LandTableId;
			Land_Data landTableData = M2TableDB.Land.GetDataByID(TableId.Value);
			Grade = landTableData.GRADE;
		}

		public LandData(SytaVia.LandData land)
		{
			SetServerData(land);
		}

		public M2Int GetGrade()
		{
			return Grade;
		}

		public M2Int GetBaseGrade()
		{
			// Land has no separate base grade, so this always returns 0.
			return 0;
		}

		public bool IsEqualColor()
		{
			return true;
		}

		/// <summary>
		/// Cached production per harvest. The getter reloads the table value when the cache is 0 or
		/// the row is missing. The setter stores the table value plus a bonus, so with
		/// PRODUCE_AMOUNT1 = 100, setting 20 yields 120.
		/// </summary>
		public int ProduceAmount
		{
			get
			{
				if (TableId == 0)
				{
					return 0;
				}

				if (mProduceAmount == 0 || mLandTableData == null)
				{
					mLandTableData = M2TableDB.Land.GetDataByID(TableId);
					if (mLandTableData == null)
					{
						return 0;
					}
					mProduceAmount = mLandTableData.PRODUCE_AMOUNT1;
				}

				return mProduceAmount;
			}

			set
			{
				if (mLandTableData == null)
				{
					mLandTableData = M2TableDB.Land.GetDataByID(TableId);
					if (mLandTableData == null)
					{
						return;
					}
				}
				mProduceAmount = mLandTableData.PRODUCE_AMOUNT1 + value;
			}
		}

		public void SetServerData(SytaVia.LandData land)
		{
			Dbid = land.LandId;
			Index = land.LandIndex;
			TableId = land.TableId;
			ShieldFinishTime = land.ShieldFinishTime;

			// When TableId is 0 or less, ProduceCompleteTime and RemainProduce keep their previous
			// values, and only Grade is reset.
			if (TableId > 0)
			{
				Land_Data landTableData = M2TableDB.Land.GetDataByID(TableId);
				ProduceCompleteTime = land.ProduceFinishTime;
				RemainProduce = land.CurrProduce;
				Grade = landTableData.GRADE;
			}
			else
			{
				Grade = 0;
			}
		}

		#region ICloneable

		public Object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

		public LandEventData GetLandEventData()
		{
			return mLandEventData;
		}

		public void SetLandEventData(LandEventStageCln landEventStageData)
		{
			// Passing null detaches any event, just as ClearLandEvent does.
			if (landEventStageData != null)
			{
				mLandEventData = new LandEventData(landEventStageData);
			}
			else
			{
				mLandEventData = null; 
			}
		}

		public void ClearLandEvent()
		{
			mLandEventData = null;
		}

		public bool HasLandEvent()
		{
			if (mLandEventData == null)
			{
				return false;
			}

			return mLandEventData.HasEvent();
		}

		public bool CanAssemble()
		{
			if (HasLandEvent())
			{
				return false;
			}
			// Assembly is allowed only with no active event and no production left.
			return RemainProduce <= 0;
		}

		public bool IsProduce()
		{
			if (HasLandEvent())
				return false;

			// Harvest is ready once the completion time has passed and some output remains.
			if (TimeUtil.GetCurrentDateTime() >= ProduceCompleteTime && RemainProduce > 0)
			{
				return true;
			}
			return false;
		}

		public bool IsProduceGuildHelp(GuildPosition position)
		{
			if (HasLandEvent())
				return false;
			if (TimeUtil.GetCurrentDateTime() < ProduceCompleteTime && RemainProduce > 0)
			{
				// Help applies only while production is still running, and only when the guild
				// position is NONE or USER.
				if (position == GuildPosition.NONE || position == GuildPosition.USER)
					return true;
			}
			return false;
		}

		public RewardLand CreateRewardLand(AssetUpdateReason reason)
		{
			RewardLand reward = new RewardLand();
			reward.Reason = reason;
			reward.Type = RewardType.LAND;
			reward.LandTableId = TableId;
			return reward;
		}

		public void CheckIsCanHelp()
		{
			// Nothing to do while a help request is already possible.
			if (IsCanAskHelp)
				return;
			DateTime curr = TimeUtil.GetCurrentServerLocalDateTime();

			int hour = 3;
			DateTime lsatRefresh = Player.Instance.LastRefeshLandHelpTime;
			// Builds 03:00 on the day of the last refresh. If that moment is earlier than the
			// refresh, it moves a day ahead. For example, a refresh at 05:00 gives 03:00 the next
			// day, while a refresh at 02:00 gives 03:00 the same day.
			DateTime endRefrshDate = new DateTime(lsatRefresh.Year, lsatRefresh.Month, lsatRefresh.Day, hour, 00, 00);
			if (endRefrshDate < lsatRefresh)
				endRefrshDate = endRefrshDate.AddDays(1);

			// Once the current server local time passes that boundary, the refresh time is set to
			// now and Player clears the help-request flags.
			if (endRefrshDate < curr)
			{
				Player.Instance.LastRefeshLandHelpTime = TimeUtil.GetCurrentServerLocalDateTime();
				Player.Instance.ClearIsCanHelpAsk(true);
			}
		}

		public bool CheckMaxHarvest()
		{
			Player player = Player.Instance;
			ItemCategory category = GetProduceItemCategory();
			switch (category)
			{
				// Only RUBIT and CASH production is checked against the player's asset cap. Every
				// other category reports false.
				case ItemCategory.RUBIT:
				case ItemCategory.CASH:
					{
						if (player.IsMaxAsset(category))
						{
							return true;
						}
					}
					break;
			}
			return false;
		}

		public int CheckOverHarvest()
		{
			// A harvest yields at most ProduceAmount. For example, with 250 remaining and 100 per
			// harvest, 100 is checked.
			int produceItemCount = (RemainProduce > ProduceAmount) ? ProduceAmount : RemainProduce;
			ItemCategory category = GetProduceItemCategory();
			switch (category)
			{
				case ItemCategory.RUBIT:
				case ItemCategory.CASH:
					{
						// When IsMaxAsset reports true for that count, the room left under the cap
						// is returned; otherwise the result is 0.
						if (Player.Instance.IsMaxAsset(category, produceItemCount))
						{
							return Player.Instance.GetRemainAssetToMax(category);
						}
					}
					break;
			}
			return 0;
		}

		public ItemCategory GetProduceItemCategory()
		{
			Land_Data landTableData = M2TableDB.Land.GetDataByID(TableId);
			// A PRODUCE_ITEM1 value of "0" in the table means the land produces no item.
			if (landTableData.PRODUCE_ITEM1 == "0")
			{
				return ItemCategory.NONE;
			}
			Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(landTableData.PRODUCE_ITEM1);
			// The item's CATEGORY string is parsed into the enum, with INVALID_VALUE as the
			// fallback passed to ToEnumFast.
			return M2EnumHelper.ToEnumFast<ItemCategory>(itemTableData.CATEGORY, ItemCategory.INVALID_VALUE);
		}

		public void ResetLandState()
		{
			// DateTime.MinValue puts the shield finish time in the past.
			ShieldFinishTime = DateTime.MinValue;
		}

		public void RestartLandShield()
		{
			// The new shield lasts INVASION_LAND_SHIELD_TIME minutes from the current time.
			ShieldFinishTime = TimeUtil.GetCurrentDateTime().AddMinutes(M2SharedConfig.Instance.INVASION_LAND_SHIELD_TIME);
		}
	}
}
