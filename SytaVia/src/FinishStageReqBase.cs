/*
 * Traceable stage-finish request carrying the battle verification data; subclasses supply the
 * packet id.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FinishStageReqBase : TraceablePacketBase
	{
		public BattleVerifyInfo BattleVerifyInfo;

		public FinishStageReqBase(int packetId) : base(packetId) { }
	}
}
