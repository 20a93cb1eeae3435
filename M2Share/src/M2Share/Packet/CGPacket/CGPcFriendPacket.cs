using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 친구정보 갱신 통지 패킷
    /// </summary>
    [DataContract]
    public class GCUpdateFriendInfoNotifyPacket
    {
        /// <summary>
        /// 친구정보
        /// </summary>
        [DataMember(Order = 1, IsRequired = false)]
        public FriendData FriendInfo;
    }

    /// <summary>
    /// 마을에 들어온 유저들 중 친구목록 요청 패킷
    /// </summary>
    [DataContract]
    public class CGTownPcDataListReqPacket
    {
    }

    /// <summary>
    /// 마을에 들어온 유저들 중 친구목록 통지 패킷
    /// </summary>
    [DataContract]
    public class GCTownPcDataListNotifyPacket
    {
        /// <summary>
        /// 친구목록
        /// </summary>
        [DataMember(Order = 1, IsRequired = false)]
        public List<TownPcData> FriendList;
    }

    /// <summary>
    /// 상대방에게 수호신 축복 부여 응답 패킷
    /// </summary>
    [DataContract]
    public class GCGiveLandBlessAnsPacket
    {
        /// <summary>
        /// 오류 코드
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(ContentsErrorCode.Success)]
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// 상대방 캐릭터 ID
        /// </summary>
        [DataMember(Order = 2, IsRequired = false), DefaultValue(0L)]
        public Int64 FriendId;
        /// <summary>
        /// 내가 상대방에게 수호신 축복을 부여한 시간 (UTC) 
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime LastUpdateFriendShipPointTime;
    }

    /// <summary>
    /// 친구 추천목록 응답 패킷
    /// </summary>
    [DataContract]
    public class GCFriendRecommendListAnsPacket
    {
        /// <summary>
        /// 오류 코드
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(ContentsErrorCode.Success)]
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// 친구 추천목록
        /// </summary>
        [DataMember(Order = 2, IsRequired = false)]
        public List<SimplePcData> RecommendList;
    }

    /// <summary>
    /// 친구에게 수호신 축복을 부여하기 요청 패킷
    /// </summary>
    [DataContract]
    public class CGGiveFriendShipPointReqPacket
    {
        /// <summary>
        /// 상대방 캐릭터 ID
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(0L)]
        public Int64 FriendId;
    }

    /// <summary>
    /// 친구에게 수호신 축복을 부여하기 응답 패킷
    /// </summary>
    [DataContract]
    public class GCGiveFriendShipPointAnsPacket
    {
        /// <summary>
        /// 오류 코드
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(ContentsErrorCode.Success)]
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// 상대방 캐릭터 ID
        /// </summary>
        [DataMember(Order = 2, IsRequired = false), DefaultValue(0L)]
        public Int64 FriendId;
        /// <summary>
        /// 내가 상대방에게 수호신 축복을 부여한 시간 (UTC) 
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime LastUpdateFriendShipPointTime;
    }

    /// <summary>
    /// 모든 친구에게 수호신 축복을 부여하기 요청 패킷
    /// </summary>
    [DataContract]
    public class CGGiveAllFriendShipPointReqPacket
    {
    }

    /// <summary>
    /// 모든 친구에게 수호신 축복을 부여하기 응답 패킷
    /// </summary>
    [DataContract]
    public class GCGiveAllFriendShipPointAnsPacket
    {
        /// <summary>
        /// 오류 코드
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(ContentsErrorCode.Success)]
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// 캐릭터 ID와 수호신 축복 성공 시간 (UTC) 컬렉션
        /// </summary>
        [DataMember(Order = 2, IsRequired = false)]
        public List<KeyValuePair<Int64, DateTime>> ReceiveList;
    }

    /// <summary>
    /// 거절당한 캐릭터에게 전송하는 패킷
    /// </summary>
    [DataContract]
    public class GCRefuseFriendNotifyPacket
    {
        /// <summary>
        /// 캐릭터 ID
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue(0L)]
        public Int64 PcId;
    }

    /// <summary>
    /// 친구캐쉬데이터요청 패킷
    /// </summary>
    [DataContract]
    public class CGFriendNpcCacheDataReqPacket
    {
        /// <summary>
        /// 페이지
        /// </summary>
        [DataMember(Order = 1, IsRequired = false), DefaultValue((byte)0)]
        public byte Page;
    }
}
