/*
 * Extends BaseClassData with class attribute, skill tree type and rebirth count.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class PcClassData : BaseClassData
	{
		public ClassAttribute AttrType;
        public SkillTreeType SkillTreeType;
		public byte RebirthCount;
	}
}
