using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    //마을전쟁 방어시 보내지는 PacketData
    public class NotifyTownBattleAnsPacketData : RelayData
    {
        public NotifyTownBattleAnsPacketData()
        {
            // Id 2 marks this relay payload; ReturnToMainPacketData uses 1, so each subclass needs
            // its own value.
            Id = 2;
        }
        public bool IsWin;                //승리 여부
        public string AttackerName;       //공격자 닉네임
        public List<KeyValuePair<BuildingCategory, DateTime>> TimeAssetInfoList; //보호 시간 데이터
    }
}
