/*
 * Client copy of a PC shown in town, adding appearance, cache data, personality and a greeting to
 * SimplePcData.
 */
using SytaVia;
using M2;

namespace M2Client
{
    public class TownPcData : SimplePcData, System.ICloneable
    {
        public CharacterCustomizeData CustomizeData;
        public PcCacheData PcCacheData;
        public M2Int Personality;
        public string HelloMessage;

        //안전하게 변환
        public TownPcData(SytaVia.TownPcData data)
            : base(data)
        {
            CustomizeData = new CharacterCustomizeData(data.CustomizeData);
            // Gender is written both to the new customize data and to the base Gender.
            CustomizeData.Gender = data.Gender;
            Gender = data.Gender;
            PcCacheData = data.PcCacheData;
            Personality = data.Personality;

            if (!data.HelloMessage.IsNullOrEmtpyOrZero())
            {
                HelloMessage = data.HelloMessage;
            }
            else
            {
                // A message that IsNullOrEmtpyOrZero rejects is replaced by the localized default
                // greeting.
                HelloMessage = M2Util.OutputString(M2StrID.DEFAULT_EMOTION_MSG_GREETING, StringType.UI);
            }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
