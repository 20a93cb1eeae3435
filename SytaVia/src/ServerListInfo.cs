/*
 * Carries one server-list entry as a protobuf-net contract: naming, connection address and port,
 * condition and tag, market and white-listed IP lists, and string-keyed configuration maps.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ServerListInfo
    {
        public string GroupName;
        public int ServerId;
        public string DisplayName;
        public string DisplayGroupName;
        public bool Flag;
        public string EndTime;
        public string MaintenanceMessage;
        public string Domain;
        public string Ip;
        public int Port;
        public ServerCondition Condition;
        public ServerTag Tag;
        /// <summary>
        /// These collection fields are initialized here, so a newly constructed object holds empty
        /// collections rather than null.
        /// </summary>
        public List<int> MarketList = new List<int>();
        public VisibleType Visible;
        public bool IsWhiteIpUser;
        public List<string> WhiteIpList = new List<string>();
        public Dictionary<string, string> ExpandConfig = new Dictionary<string, string>();
        public Dictionary<string, string> L4Config = new Dictionary<string, string>();
        public string ServerCode;
    }
}
