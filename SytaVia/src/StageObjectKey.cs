/*
 * Identifies a stage object by kind, id and table id, and gives the key value equality so that
 * keys compare and hash by content. Equals(object) forwards to the typed Equals, and the == and !=
 * operators route through it after handling null on either side, so two null keys compare equal.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageObjectKey : ObjectKey
	{
		public StageObjectKind Kind;
		public long Id;
		public int TableId;

		public StageObjectKey()
		{
			Kind = StageObjectKind.NONE;
			Id = 0;
			TableId = 0;
		}

		public StageObjectKey(StageObjectKind kind, long id, int tableId = 0)
		{
			Kind = kind;
			Id = id;
			TableId = tableId;
		}

		public void SetStageObjectKey(StageObjectKind kind, long id, int tableId = 0)
		{
			Kind = kind;
			Id = id;
			TableId = tableId;
		}

		public override int GetHashCode()
		{
			// XOR of the three parts, truncated to int: equal keys hash alike, while kind 1 with
			// id 2 and kind 2 with id 1 (both table id 0) collide at 3.
			return (int)((int)Kind ^ Id ^ TableId);
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
				return false;
			return obj is StageObjectKey && Equals(obj as StageObjectKey);
		}

		public bool Equals(StageObjectKey key)
		{
			if(key == null)
				return false;
			return Kind == key.Kind
				&& Id == key.Id
				&& TableId == key.TableId;
		}

		public static bool operator ==(StageObjectKey lhs, StageObjectKey rhs)
		{
			// The two-argument static object.Equals checks for null without calling back into this
			// operator, which would recurse.
			if(Equals(lhs, null)) return Equals(rhs, null);
			return lhs.Equals(rhs);
		}

		public static bool operator !=(StageObjectKey lhs, StageObjectKey rhs)
		{
			if(Equals(lhs, null)) return !Equals(rhs, null);
			return !lhs.Equals(rhs);
		}
	}
}
