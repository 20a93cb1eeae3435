using System;

namespace SytaVia
{
	/// <summary>
	/// Land event stage as sent to the client, with its time window, clear state and level.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventStageCln
	{
		//랜드 Id
		public long LandId;
		public int TableId;
		public LandEventStageType Type;
		public DateTime CreateTime;
		public DateTime ExpiredTime;

		public long Sequence;

		public bool Clear;
		public int ClearCount;

		public byte LandEventLevel;
		public SimplePcData SimplePcData;
	}

	/// <summary>
	/// Time at which production of one land finishes.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandProduceInfo
	{
		public int LandIndex;
		public DateTime ProduceFinishTime;
	}

	/// <summary>
	/// Relay packet that a land's event has finished. Each RelayData subclass sets its own relay id
	/// in its constructor so receivers can tell them apart.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventFinishNotifyPacketData : RelayData
	{
		public long LandId;

		public LandEventFinishNotifyPacketData() : base()
		{
			Id = (int)RelayPacketType.LAND_EVENT_FINISH;
		}
	}

	/// <summary>
	/// Relay packet for a capture or defense notice.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventNotifyPacketData : RelayData
	{
		//점령 및 방어 공지용 Data
		public LandEventStageCln LandEventStage;

		public LandEventNotifyPacketData() : base()
		{
			Id = (int)RelayPacketType.LAND_EVENT;
		}
	}

	/// <summary>
	/// Relay packet for an event that was created or entered, sent to others such as friends.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventOccurInfoNotifyPacketData : RelayData
	{
		//이벤트 생성 및 들어옴으로 인해 공지가 필요한 경우
		//외부(친구 보유 토지 알림)
		public LandEventOccurInfo LandEventOccurInfo;

		public LandEventOccurInfoNotifyPacketData() : base()
		{
			Id = (int)RelayPacketType.LAND_EVENT_OCCUR_INFO;
		}
	}

	/// <summary>
	/// Broadcast info of a land event with its owner, level and main class.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventOccurInfo
	{
		public LandEventBroadcastType BctType;
		public LandEventStageType Type;
		public string Name;
		public int LandTableId;

		//방어일 경우 – 방어 토지의 레벨
		//점령일 경우 – 몬스터 타입 레벨
		public byte LandEventLevel;

		//해당 PcId
		public long OwnerId;

		//이벤트 시퀀스
		public long LandEventSequence;

		// 체크용 정보
		public short VipLevel;          //해당 Pc의 현재 설정된 VIP 레벨, 개변 사항 체크 용도 아님
		public System.DateTime CreateTime;

		//MainClassId Info
		public int MainClassId;
		public short MainClassLv;
	}

	//친구 토지 이벤트 리스트
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FriendFinishLandEventNotiPacketData : RelayData
	{
		//토지 테이블 아이디.
		public int LandTableId;

		//친구 이름
		public string FriendName;

		public FriendFinishLandEventNotiPacketData()
			: base()
		{
			Id = (int)RelayPacketType.FRIEND_FINISH_LAND_EVENT_NOTI;
		}
	}
}
