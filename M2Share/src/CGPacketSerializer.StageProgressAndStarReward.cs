    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
		/// <summary>
		/// Fills a finish-stage notification from a protobuf stream. When value is passed in,
		/// incoming fields are merged into it. Otherwise a packet is created only when the first
		/// field or the end of input is reached. Fields 1 and 3 are plain ints and field 2 is a
		/// repeated nested message.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCFinishStageNotifyPacket Read(M2Share.Packet.CGPacket.GCFinishStageNotifyPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop; each pass handles exactly one field header.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        // The packet is created and registered with NoteObject before its first
				        // member is set, so a caller passing null gets back the same instance the
				        // reader noted.
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFinishStageNotifyPacket(), source);
				        // A later occurrence of field 1 overwrites an earlier one, so the last
				        // value in the stream wins.
				        value.ClearLevel = source.ReadInt32();
				        continue;
				    case 2:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFinishStageNotifyPacket(), source);
				        // Entries are appended to whatever list the packet already holds, so
				        // reading into an existing packet merges rather than replaces.
				        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, int>> rewardList = value.FailedStageRewardItemIdList;
				        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, int>> originalList = rewardList;
				        if (rewardList == null)
				            rewardList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, int>>();
				        // The field number is kept so the do-while can consume further consecutive
				        // entries of field 2 without going back through the switch.
				        fieldNumber = source.FieldNumber;
				        do
				        {
				            // Each entry is read as its own sub-message into a fresh default pair,
				            // so an entry with no fields arrives as the enum's default paired with
				            // 0.
				            System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, int> emptyReward = new System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, int>();
				            // StartSubItem bounds the reader to this entry's length; EndSubItem
				            // must follow the nested Read so the outer stream resumes at the right
				            // position.
				            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				            // The nested Read returns the filled pair; since a pair is a value
				            // type, the result must be taken from the return value rather than
				            // from emptyReward.
				            var reward = Read(emptyReward, source);
				            ProtoBuf.ProtoReader.EndSubItem(token, source);
				            rewardList.Add(reward);
				        }
				        while (source.TryReadFieldHeader(fieldNumber));
				        // Assignment only happens when a new list was created because the property
				        // was null; an existing list was already filled in place.
				        if (!object.ReferenceEquals(originalList, rewardList))
				            value.FailedStageRewardItemIdList = rewardList;
				        continue;
				    case 3:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFinishStageNotifyPacket(), source);
				        value.StageId = source.ReadInt32();
				        continue;
				}
				// Unknown field numbers are skipped rather than rejected, so messages carrying
				// extra fields still decode.
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFinishStageNotifyPacket(), source);
				source.SkipField();
			}
			// An empty stream still yields a new packet with default members instead of null.
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFinishStageNotifyPacket(), source);
			return value;
		}
		/// <summary>
		/// Writes the error code as field 1 only when it is non-zero, so a zero code produces an
		/// empty message that decodes back to the default.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket value, ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted; a derived instance throws instead of being written
			// without its extra members.
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket), value.GetType());
			var errorCode = value.ErrorCode;
			if (errorCode != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			    // The enum travels as its int value in a varint.
			    ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, dest);
			}
		}
		/// <summary>
		/// Decodes field 1 back into the enum by a plain cast, so numbers that match no named
		/// member are kept as they are.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket Read(M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket(), source);
				        value.ErrorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryAnsPacket(), source);
			return value;
		}
		/// <summary>
		/// Each history entry is written as a separate field-1 sub-message with its own header; a
		/// null list and an empty list both write nothing and decode alike.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket), value.GetType());
			var historyList = value.StageHistoryList;
			if (historyList != null)
			{
			    foreach (var history in historyList)
			    {
			        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			        // The length prefix of the sub-message is settled by EndSubItem once the
			        // nested Write has produced the body, so the three calls must stay in this
			        // order.
			        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(history, dest);
			        Write(history, dest);
			        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			    }
			}
		}
		/// <summary>
		/// Consecutive field-1 sub-messages become StageHistory entries, appended to any list the
		/// packet already holds.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket Read(M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket(), source);
				        System.Collections.Generic.List<SytaVia.StageHistory> historyList = value.StageHistoryList;
				        System.Collections.Generic.List<SytaVia.StageHistory> originalList = historyList;
				        if (historyList == null)
				            historyList = new System.Collections.Generic.List<SytaVia.StageHistory>();
				        fieldNumber = source.FieldNumber;
				        do
				        {
				            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				            // Each entry starts from null rather than from any existing object, so
				            // no earlier entry is reused.
				            var history = Read((SytaVia.StageHistory) null, source);
				            ProtoBuf.ProtoReader.EndSubItem(token, source);
				            historyList.Add(history);
				        }
				        while (source.TryReadFieldHeader(fieldNumber));
				        // Reassign the property only when the list was newly built here.
				        if (!object.ReferenceEquals(originalList, historyList))
				            value.StageHistoryList = historyList;
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCFullStageHistoryNotifyPacket(), source);
			return value;
		}
		/// <summary>
		/// Only a non-zero stage id is written; id 0 produces an empty message that reads back as
		/// 0.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCStageProgressNotifyPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCStageProgressNotifyPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCStageProgressNotifyPacket), value.GetType());
			var stageId = value.StageId;
			if (stageId != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteInt32(stageId, dest);
			}
		}
		/// <summary>
		/// Reading into an existing packet changes StageId only when field 1 is present in the
		/// stream.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCStageProgressNotifyPacket Read(M2Share.Packet.CGPacket.GCStageProgressNotifyPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCStageProgressNotifyPacket(), source);
				        value.StageId = source.ReadInt32();
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCStageProgressNotifyPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCStageProgressNotifyPacket(), source);
			return value;
		}
		/// <summary>
		/// Each key/value pair becomes one field-1 sub-message with its own header; a null list
		/// writes nothing.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket), value.GetType());
			var resetList = value.DungeonKeyResetList;
			if (resetList != null)
			{
			    foreach (var reset in resetList)
			    {
			        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			        // Unlike the history writer, no object is handed to StartSubItem for these
			        // value-type entries.
			        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			        Write(reset, dest);
			        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			    }
			}
		}
		/// <summary>
		/// Reads repeated field 1 into a list of int/short pairs, appending to any list already
		/// present.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket Read(M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket(), source);
				        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, short>> resetList = value.DungeonKeyResetList;
				        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, short>> originalList = resetList;
				        if (resetList == null)
				            resetList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, short>>();
				        fieldNumber = source.FieldNumber;
				        do
				        {
				            // Every entry begins as a default pair, so a sub-message missing a
				            // member leaves that member at 0.
				            System.Collections.Generic.KeyValuePair<int, short> emptyReset = new System.Collections.Generic.KeyValuePair<int, short>();
				            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				            var reset = Read(emptyReset, source);
				            ProtoBuf.ProtoReader.EndSubItem(token, source);
				            resetList.Add(reset);
				        }
				        while (source.TryReadFieldHeader(fieldNumber));
				        if (!object.ReferenceEquals(originalList, resetList))
				            value.DungeonKeyResetList = resetList;
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCNotifyDungeonKeyResetAnsPacket(), source);
			return value;
		}
		/// <summary>
		/// Writes the spot id as field 1 and the mask type as byte field 2, each omitted when zero.
		/// Example: SpotId 5 and mask 3 give tag 8, value 5, then tag 16, value 3.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket), value.GetType());
			var spotId = value.SpotId;
			if (spotId != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteInt32(spotId, dest);
			}
			var maskType = value.SpotRewardMaskType;
			if (maskType != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			    // WriteByte still emits a varint, so mask values from 128 to 255 take two bytes on
			    // the wire.
			    ProtoBuf.ProtoWriter.WriteByte(maskType, dest);
			}
		}
		/// <summary>
		/// Fields may arrive in any order; each case assigns its member directly, and a repeated
		/// field keeps its last value.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket Read(M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket(), source);
				        value.SpotId = source.ReadInt32();
				        continue;
				    case 2:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket(), source);
				        // The mask is read back through ReadByte to match the byte written in
				        // field 2.
				        value.SpotRewardMaskType = source.ReadByte();
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket(), source);
			return value;
		}
		/// <summary>
		/// Writes up to four fields, leaving out a zero error code, a null id set, null reward info
		/// and a zero mask. An all-default answer therefore encodes to an empty message.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket), value.GetType());
			var errorCode = value.ErrorCode;
			if (errorCode != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, dest);
			}
			// HashSet enumeration order is unspecified, so the order of mail ids on the wire
			// carries no meaning.
			var mailIdSet = value.MailIdSet;
			if (mailIdSet != null)
			{
			    foreach (var mailId in mailIdSet)
			    {
			        // Ids are written unpacked: one field-2 header per id.
			        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			        ProtoBuf.ProtoWriter.WriteInt64(mailId, dest);
			    }
			}
			var rewardInfo = value.SpotRewardInfo;
			if (rewardInfo != null)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			    // Field 3 is a nested message whose length prefix is settled by EndSubItem after
			    // the nested Write.
			    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(rewardInfo, dest);
			    Write(rewardInfo, dest);
			    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			var maskType = value.SpotRewardMaskType;
			if (maskType != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteByte(maskType, dest);
			}
		}
		/// <summary>
		/// Decodes the four fields of the star-reward answer, merging into an existing packet if
		/// one is passed.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket Read(M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
				        value.ErrorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();
				        continue;
				    case 2:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
				        // New ids are added to the set already on the packet, if any.
				        System.Collections.Generic.HashSet<long> mailIdSet = value.MailIdSet;
				        System.Collections.Generic.HashSet<long> originalSet = mailIdSet;
				        if (mailIdSet == null)
				            mailIdSet = new System.Collections.Generic.HashSet<long>();
				        // Wire type String means the ids arrive packed in one length-delimited
				        // block; otherwise each id carries its own header. Both forms are
				        // accepted, so packed output from another encoder also decodes.
				        if (source.WireType == ProtoBuf.WireType.String)
				        {
				            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(source);
				            // HasSubValue turns false at the end of the packed block, so an empty
				            // block adds nothing.
				            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
				            mailIdSet.Add(source.ReadInt64());
				            ProtoBuf.ProtoReader.EndSubItem(packedToken, source);
				        }
				        else
				        {
				            // In the unpacked form, consecutive headers for field 2 are consumed
				            // here until a different field appears.
				            fieldNumber = source.FieldNumber;
				            do
				            mailIdSet.Add(source.ReadInt64());
				            while (source.TryReadFieldHeader(fieldNumber));
				        }
				        if (!object.ReferenceEquals(originalSet, mailIdSet))
				            value.MailIdSet = mailIdSet;
				        continue;
				    case 3:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
				        // The existing reward info is handed to the nested Read so incoming fields
				        // are merged into it instead of starting over.
				        SytaVia.SpotRewardInfo existingInfo = value.SpotRewardInfo;
				        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				        var rewardInfo = Read(existingInfo, source);
				        ProtoBuf.ProtoReader.EndSubItem(token, source);
				        // The property is replaced only when the nested read yields an object, so
				        // a null result keeps the previous value.
				        if (rewardInfo != null)
				            value.SpotRewardInfo = rewardInfo;
				        continue;
				    case 4:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
				        value.SpotRewardMaskType = source.ReadByte();
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCGetSpotStarRewardAnsPacket(), source);
			return value;
		}
		/// <summary>
		/// Each SpotRewardInfo becomes its own field-1 sub-message; a null or empty list leaves the
		/// message empty.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket), value.GetType());
			var rewardInfoList = value.SpotRewardInfoList;
			if (rewardInfoList != null)
			{
			    foreach (var rewardInfo in rewardInfoList)
			    {
			        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(rewardInfo, dest);
			        Write(rewardInfo, dest);
			        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			    }
			}
		}
		/// <summary>
		/// Reads repeated field 1 into SpotRewardInfo entries, appending to any list already on the
		/// packet.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket Read(M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket(), source);
				        System.Collections.Generic.List<SytaVia.SpotRewardInfo> rewardInfoList = value.SpotRewardInfoList;
				        System.Collections.Generic.List<SytaVia.SpotRewardInfo> originalList = rewardInfoList;
				        if (rewardInfoList == null)
				            rewardInfoList = new System.Collections.Generic.List<SytaVia.SpotRewardInfo>();
				        fieldNumber = source.FieldNumber;
				        do
				        {
				            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				            // Entries start from null, so none is merged into an earlier object.
				            var rewardInfo = Read((SytaVia.SpotRewardInfo) null, source);
				            ProtoBuf.ProtoReader.EndSubItem(token, source);
				            rewardInfoList.Add(rewardInfo);
				        }
				        while (source.TryReadFieldHeader(fieldNumber));
				        // The new list is stored only if it replaced a null property.
				        if (!object.ReferenceEquals(originalList, rewardInfoList))
				            value.SpotRewardInfoList = rewardInfoList;
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadSpotStarRewardAnsPacket(), source);
			return value;
		}
		/// <summary>
		/// Writes class ids as repeated unpacked varints in field 1, then the request count as byte
		/// field 2 and the stage id as field 3, each scalar omitted when zero. Example: classes [1,
		/// 2], count 3, stage 10 give tags 8, 8, 16, 24 with values 1, 2, 3, 10.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGInstantClearReqPacket value, ProtoBuf.ProtoWriter dest)
		{
			if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGInstantClearReqPacket))
			    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGInstantClearReqPacket), value.GetType());
			var pcClassList = value.PcClassList;
			if (pcClassList != null)
			{
			    foreach (var pcClass in pcClassList)
			    {
			        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			        ProtoBuf.ProtoWriter.WriteInt32(pcClass, dest);
			    }
			}
			var reqCount = value.ReqCount;
			if (reqCount != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteByte(reqCount, dest);
			}
			var stageId = value.StageId;
			if (stageId != 0)
			{
			    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			    ProtoBuf.ProtoWriter.WriteInt32(stageId, dest);
			}
		}
		/// <summary>
		/// Decodes the instant-clear request, merging into an existing packet when one is supplied.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGInstantClearReqPacket Read(M2Share.Packet.CGPacket.CGInstantClearReqPacket value, ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				    case 1:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGInstantClearReqPacket(), source);
				        System.Collections.Generic.List<int> pcClassList = value.PcClassList;
				        System.Collections.Generic.List<int> originalList = pcClassList;
				        if (pcClassList == null)
				            pcClassList = new System.Collections.Generic.List<int>();
				        // Class ids may be packed in one length-delimited block or sent one header
				        // per id; both forms append in stream order, and unlike the mail id set,
				        // duplicates are kept.
				        if (source.WireType == ProtoBuf.WireType.String)
				        {
				            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(source);
				            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
				            pcClassList.Add(source.ReadInt32());
				            ProtoBuf.ProtoReader.EndSubItem(packedToken, source);
				        }
				        else
				        {
				            // The unpacked loop keeps reading while the next header is still field
				            // 1.
				            fieldNumber = source.FieldNumber;
				            do
				            pcClassList.Add(source.ReadInt32());
				            while (source.TryReadFieldHeader(fieldNumber));
				        }
				        if (!object.ReferenceEquals(originalList, pcClassList))
				            value.PcClassList = pcClassList;
				        continue;
				    case 2:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGInstantClearReqPacket(), source);
				        // The count is read as a byte, matching the byte the writer emits for
				        // field 2.
				        value.ReqCount = source.ReadByte();
				        continue;
				    case 3:
				        if ((object) value == null)
				            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGInstantClearReqPacket(), source);
				        // A repeated field 3 overwrites the earlier stage id.
				        value.StageId = source.ReadInt32();
				        continue;
				}
				if ((object) value == null)
				    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGInstantClearReqPacket(), source);
				source.SkipField();
			}
			if ((object) value == null)
			    ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGInstantClearReqPacket(), source);
			return value;
		}
    }
