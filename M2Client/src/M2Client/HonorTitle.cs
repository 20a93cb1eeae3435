/*
 * Tracks one honor title and its expiry. Year 9999 marks a title that never expires, and any other
 * title is usable while time remains.
 */
using System;

namespace M2Client
{
	public class HonorTitle
	{
		public int ItemTableID;
		public int HonorTitleTableID;

		public DateTime ExpireTime = new DateTime();

		public HonorTitle(int itemTableId, DateTime expireTime)
		{
			ItemTableID = itemTableId;
			// The table id is stored after conversion through GItemHelper, not copied from the
			// argument.
			HonorTitleTableID = GItemHelper.ConvertHonorTitleIdToItmeTableId(itemTableId);
			ExpireTime = expireTime;
		}

		public void SetHonorTitleExpireTime(DateTime expireTime)
		{
			ExpireTime = expireTime;
		}

		public bool IsExpireTimeInfinite()
		{
			// Only the year is checked, so any date in year 9999 counts as permanent.
			return ExpireTime.Year == 9999;
		}

		public TimeSpan GetExpireRemainTime()
		{
            return TimeUtil.GetDiffRemainTime(ExpireTime);
		}

		public bool IsUsePossible()
		{
			if (IsExpireTimeInfinite())
			{
				return true;
			}

			// A remaining time of exactly zero counts as expired.
			if (GetExpireRemainTime() > TimeSpan.Zero)
			{
				return true;
			}

			return false;
		}
	}
}
