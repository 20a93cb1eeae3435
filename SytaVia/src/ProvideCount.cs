using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProvideCount
    {

        public int Id;                    // ItemTable ID        
        /// <summary>
        /// Keep both times in UTC so their difference stays meaningful.
        /// </summary>
        public DateTime BeginUtcTime;   //첫 착용 시각
        public DateTime LastUtcTime;    //마지막 
        public int RemainCount;            //남은 횟수
    }
}
