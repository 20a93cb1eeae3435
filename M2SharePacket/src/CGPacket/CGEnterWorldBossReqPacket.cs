using SytaVia;
using ProtoBuf;
using System;
using CGCode = M2Share.Packet.CGPacket.GC.Code;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEnterWorldBossReqPacket : EnterStageReqBase
    {
        /// <summary>
        /// Spot of the world boss; BuffIndex and AutoPlay mirror the ones in the stage entry
        /// request.
        /// </summary>
        public int SpotId;

        /// <summary>
        /// 버프가 적용된 덱 index (덱 선택 시에 적용된 덱을 선택했을 경우)
        /// </summary>
        public short BuffIndex;

        public bool AutoPlay;

        public CGEnterWorldBossReqPacket() : base((int)CGCode.CGEnterWorldBossReq)
        {
        }
    }
}
