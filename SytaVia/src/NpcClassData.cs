using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class NpcClassData : BaseClassData
    {
        /// <summary>
        /// Byte, so the applied break-limit level ranges from 0 to 255.
        /// </summary>
        public byte BreakLimitLevel;      //적용중인 한도돌파 레벨
        public int BreakLimitExp;         //남은 한도돌파 경험지
    }
}
