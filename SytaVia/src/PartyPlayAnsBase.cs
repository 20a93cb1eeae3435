namespace SytaVia
{
	/// <summary>
	/// Base of the answers to a party play, carrying the player-character they are about. Like
	/// FinishStageAnsBase it has no parameterless constructor, so the serializers read it only into
	/// an instance they are given.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class PartyPlayAnsBase : PacketBase
	{
		public long PcId;

		public PartyPlayAnsBase(int packetId) : base(packetId) { }
	}
}
