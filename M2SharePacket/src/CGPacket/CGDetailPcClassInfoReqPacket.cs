using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 즐겨찾기 ( 친구 , 자경단 , 차단 , 신청 ) UI 에서 캐릭터ID 를 가지고있는 대상에대하여 세부정보/클래스 정보를 요청할때 사용합니다
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDetailPcClassInfoReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Character id of the entry picked in the favorites UI.
        /// </summary>
        public long PcId;

        public CGDetailPcClassInfoReqPacket() : base((int)GC.Code.CGDetailPcClassInfoReq)
        {
        }
    }
}
