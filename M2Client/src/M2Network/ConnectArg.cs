/*
 * Bundles what a connect request carries through Session's connect thread and back into the
 * controller's SignalTcpState.
 */
namespace M2Network
{
    using System;

    public class ConnectArg
    {
        public ConnectSequence Sequence;

        public Action<RecvedPacketMessage> Arg1;

        public object Arg2;

        public object Arg3;
        
        public string ArgString;

        public long ArgInt64_1;
        public long ArgInt64_2;
    }
}
