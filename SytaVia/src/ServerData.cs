/*
 * Describes one server process for serialization: its group and name, type, internal and external
 * address and port, launch path and process name, current state, and revision string.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ServerData
    {
        public string GroupName;
        public string ServerName;
        public ServerType ServerType;
        public string InternalIp;
        public string ExternalIp;
        public int InternalPort;
        public int ExternalPort;
        public string ExpandConfig;
        public string ServerPath;
        public string ProcessName;
        public ServerStateType State;
        public string Revision;
    }
}
