/*
 * Serialized spawn location: point index, X/Y/Z position, direction and the spawn instance placed
 * there.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnPoint
	{
		public int PointIndex;
		public float X;
		public float Y;
		public float Z;
		public float Dir;
		public SpawnInstance SpawnInstance;
	}
}
