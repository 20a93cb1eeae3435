/*
 * Pairs whisper chat user info with a message list that starts empty rather than null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WhisperChatUserData
	{
		public WhisperChatUserInfo WhisperChatUserInfo;
		public List<WhisperChatData> WhisperChatDataList = new List<WhisperChatData>();
	}
}
