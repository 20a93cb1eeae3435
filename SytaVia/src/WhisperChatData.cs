/*
 * A single whisper message holding a PC id, its text and a time.
 */
using ProtoBuf;
using System;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WhisperChatData
	{
		public long PcId;
		public string Message;
		public DateTime Time;
	}
}
