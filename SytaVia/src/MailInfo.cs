using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class MailInfo
    {
        public int TodaySendMailCount = 0;                      // 당일 편지 보낸 횟수
        /// <summary>
        /// Starts at construction time in UTC; compare it only with other UTC values.
        /// </summary>
        public DateTime LastSendMailTime = DateTime.UtcNow;     // 마지막 편지 보낸 시간(UTC)                        
    }
    
}
