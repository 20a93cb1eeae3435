using SytaVia;
using ProtoBuf;
using System;
using CGCode = M2Share.Packet.CGPacket.GC.Code;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGFinishTutorialReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// A skipped tutorial is still reported, with IsComplete set to false.
        /// </summary>
        public int TutorialId;

        /// <summary>
        /// 완료 인지 건너뛰기 인지
        /// true : 완료 , false : 건너뛰기
        /// </summary>
        public bool IsComplete;

        public CGFinishTutorialReqPacket() : base((int)CGCode.CGFinishTutorialReq)
        {
        }
    }
}
