using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RemainBattleObjectInfoData
    {
        /// <summary>
        /// Byte, so object ids range from 0 to 255.
        /// </summary>
        public byte BattleObjectId;     // 오브젝트 ID
        public Int32 RemainHp;           // 남은 Hp
        public Boolean IsActivate;       // 현재 살아있는지 여부
    }
}
