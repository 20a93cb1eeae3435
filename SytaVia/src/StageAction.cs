using System;

namespace SytaVia
{
	using System;
	using ProtoBuf;

	/// <summary>
	/// Base combat or stage event; each subclass sets Type in its constructor so receivers can
	/// switch on it.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageAction
	{
		public StageActionType Type;
		public StageObjectKey CasterKey; // stage object
		public StageObjectKey TargetKey; // stage object
		public DateTime Time; // this is serverside datetime
		public StageAction()
		{
			Type = StageActionType.NONE;
		}
	}
}
