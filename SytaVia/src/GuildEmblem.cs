/*
 * Guild emblem made of form and symbol ids with RGB bytes, either all zero or unpacked from one
 * 64-bit value.
 */
using System.Text;
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildEmblem
	{
		public byte FormId;
		public byte BackgroundRed;
		public byte BackgroundGreen;
		public byte BackgroundBlue;
		public byte SymbolId;
		public byte SymbolRed;
		public byte SymbolGreen;
		public byte SymbolBlue;

		public GuildEmblem()
		{
			FormId			= 0;
			BackgroundRed	= 0;
			BackgroundGreen	= 0;
			BackgroundBlue	= 0;
			SymbolId		= 0;
			SymbolRed		= 0;
			SymbolGreen		= 0;
			SymbolBlue		= 0;
		}

		public GuildEmblem(long val)
		{
			// BitConverter uses the machine's byte order, so on little-endian hardware the lowest
			// byte becomes FormId; e.g. val 0x0201 gives FormId 1 and BackgroundRed 2.
			byte[] test = BitConverter.GetBytes(val);

			FormId			= test[0];
			BackgroundRed	= test[1];
			BackgroundGreen	= test[2];
			BackgroundBlue	= test[3];
			SymbolId		= test[4];
			SymbolRed		= test[5];
			SymbolGreen		= test[6];
			SymbolBlue		= test[7];
		}
	}
}
