/*
 * Protobuf login message carrying a market type, vendor and device ids, a push flag, platform,
 * language, release and patch versions, and a MachineId, under CGDevLoginReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevLoginReqPacket : TraceablePacketBase
    {        
        /// <summary>
        /// 공식 구글이면 0 기타이면 기존 마켓 타입 넘버
        /// </summary>
        public int ServiceMarketType;
        public string VendorId;
        public string DeviceId;
        public bool IsPushOn;
        public PlatformType Type;
        public LanguageType Language;
        /// <summary>
        /// As a UInt16, the release version cannot exceed 65535, while PatchVersion has the full
        /// int range.
        /// </summary>
        public UInt16 DevelopmentVersion;  // 릴리즈 버전
        public int PatchVersion;  // 패치 버전
        public string MachineId;

        public CGDevLoginReqPacket() : base((int)GC.Code.CGDevLoginReq)
        {
        }
    }
}
