/*
 * Holds assorted protobuf-serialized records: NPC illustration access, votes and comments, shop
 * accumulation conditions, land production state, forced resurrection and town set items.
 * LinearRandom is a deterministic pseudo-random generator whose whole state is one seed. Each Next
 * call advances the seed and counts the draw, and SetSeed resets both. Two instances given the
 * same seed therefore produce the same sequence.
 */
namespace SytaVia {
	#region Lobby 2.0 정보 집합체

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class IllustratedNpcAccessInfo
	{
		public int NpcTableId;

		//AccessType비트마스크
		public byte AccessMask;
	}

	#endregion 

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class IllustratedNpcVotedInfo
	{
		public int Id;
		//게시물의 총 점수 합
		public int TotalScore;
		//전체 댓글의 개수
		public int TotalCount;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class IllustratedNpcCommentInfo
	{
		public int NpcTableId;
		public long PcId;
		public int RecomendCount;
		public System.DateTime IssueUtcTime;
		public string Name;
		public string commnet;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class IncShopCondAccumulate
	{
		public int ProductKey;
		public AccumulateType AccType;
	}

	#region 보유 토지 갱신 시점 Publish 자료구조

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandData
	{
		public long LandId;
		public int LandIndex;

		//Cln과 다르게 내부에 WorldGroupTable에 대한 Data를 가지고 있는다.
		public int TableId;

		/// <summary>
		/// 현재 생산량
		/// </summary>
		public int CurrProduce;

		/// <summary>
		/// 보호막 으로 보호중일 때만 사용하며, 해당 Time이 끝나면 null
		/// </summary>
		public System.DateTime ShieldFinishTime;

		/// <summary>
		/// 보호막으로 보호중일 때는 Null, 생산량이 countMax에 도달하면 Null
		/// </summary>
		public System.DateTime ProduceFinishTime;

		/// <summary>
		/// 남은 토지 요구사항 개수, 0이면 수집 끝난 것
		/// </summary>
		public int RemainReq;

		//생산 Id
		public int ProduceId;
	}
	#endregion

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ForcedResurrectInfo : System.ICloneable
	{
		public byte TargetKey;
		public int TargetHp;
		public int SpawnIndex;

		public System.Object Clone()
		{
			// MemberwiseClone is enough because every field is a value type, so the copy shares
			// nothing with the source.
			return MemberwiseClone();
		}
	}

	#region Patch 로직
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class InvenTownSetInfo
	{
		public int TableId;
		public ItemPeriodType PeriodType;
		public System.DateTime ExpireTime;
	}

	#endregion

	#region Contents Pure Define을 위한 전역 Caching Return 자료구조

	public class LinearRandom
	{
		private const int mMulValue = 214013;
		private const int mAddValue = 2531011;
		private int mSeed;

		public int SeedUpdateCount { get; private set; }

		public LinearRandom()
		{
			// Seeds from the current time's millisecond field, which is a value from 0 to 999.
			SetSeed(System.DateTime.Now.Millisecond);
		}

		public LinearRandom(int seed)
		{
			SetSeed(seed);
		}

		public void SetSeed(int seed)
		{
			mSeed = seed;
			// Resetting the count lets SeedUpdateCount report how many values were drawn since
			// this seed was set.
			SeedUpdateCount = 0;
		}

		public int GetSeed()
		{
			return mSeed;
		}

		public int Next()
		{
			++SeedUpdateCount;
			// Linear congruential step: the multiply wraps on int overflow in C#'s default
			// unchecked context, and the mask clears the sign bit so results are never negative.
			// Example: seed 0 gives 2531011.
			return (mSeed = ((mSeed * mMulValue + mAddValue) & 0x7fffffff));
            
		}

		/// <summary>
		/// Because Next is non-negative, the result lies in [minValue, maxValue). For example, 5
		/// and 8 give range 3, so the result is Next() % 3 + 5, one of 5, 6 or 7. An empty or
		/// reversed range returns minValue without advancing the seed.
		/// </summary>
		public int Next(int minValue, int maxValue)
		{
			int range = maxValue - minValue;
			if (range <= 0)
				return minValue;

			return (Next() % range) + minValue;
		}
	}
	#endregion
}
