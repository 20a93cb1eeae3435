/*
 * Protobuf-serialized pairing of a GameConfigType key with its string value.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SharedConfigInfo
    {
        public GameConfigType Name;
        public string Value;
    }
}
