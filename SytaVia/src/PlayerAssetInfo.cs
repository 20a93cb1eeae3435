/*
 * Reports one asset change: the result code, the reason, the item category, the table id and the
 * amount.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerAssetInfo
    {
        public ContentsErrorCode ErrorCode;
        public AssetUpdateReason Reason;
        public ItemCategory ItemCategory;
        public int TableId;
        public int Amount;

    }
}
