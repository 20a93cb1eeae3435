namespace SytaVia
{
	/// <summary>
	/// Base personal message format that can verify packet loss
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class TraceablePacketBase : PacketBase
	{
		/// <summary>
		/// Derived packets pass their own id up to PacketBase.
		/// </summary>
		public TraceablePacketBase(int packetId) : base(packetId)
		{
		}

		/// <summary>
		/// Marker that lets packet loss be detected.
		/// </summary>
		public long FootPrint;
	}
}
