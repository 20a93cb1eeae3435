/*
 * A protobuf-serializable struct of three float coordinates; all its public fields are serialized
 * implicitly.
 */
using ProtoBuf;
using System.CodeDom;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct SharedVector3
	{
		#region Fields

		public float x;
		public float y;
		public float z;
		
		#endregion

		public SharedVector3(float _x, float _y, float _z) {
			x = _x;
			y = _y;
			z = _z;
		}
	}
}
