/*
 * Protobuf-net message tagged GC_SendPlayerAssetAns that carries three int-keyed maps: asset
 * amounts, dungeon key resets and recharge data. Each map is created in its field initializer, so
 * a new packet starts with empty maps rather than null and senders can add entries directly.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendPlayerAssetPacket : PacketBase
    {
        public GCSendPlayerAssetPacket() : base((short)PacketType.GC_SendPlayerAssetAns)
        {
        }

        public Dictionary<int, int> PlayerAssetMap = new Dictionary<int, int>();
        public Dictionary<int, short> DungeonKeyResetMap = new Dictionary<int, short>();
        public Dictionary<int, RechargeAsset> RechargeAssetMap = new Dictionary<int, RechargeAsset>();
    }
}
