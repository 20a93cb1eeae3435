/*
 * Chat user extended with a guild name for whisper chat.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WhisperChatUserInfo : ChatUser
	{
		public string GuildName;
	}
}
