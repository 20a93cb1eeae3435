    /*
     * Serializes and deserializes, with protobuf-net, the weekly login bonus and connection-time
     * bonus packets with their reward items, and writes the polymorphic header of stage actions.
     * Each info writer emits its scalar fields, two DateTime values and an unpacked repeated list
     * of rewards. Each reward is handed to the item's own Write overload inside a length-prefixed
     * sub-item. The matching reader walks field headers until the end of the current message and
     * calls the item reader for each nested reward, appending the results to the packet's array.
     * Writers leave out default values, so readers must accept absent fields, which then keep
     * whatever the constructor set. The StageAction writer emits the concrete subtype as a nested
     * field before the shared base fields.
     */
    using SytaVia;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Writes a week login bonus in ascending field order 1 to 8. Values equal to their default
        /// (false, 0, NORMAL, null) are left out, so a reader sees them as absent. EndTime and
        /// StartTime are written unconditionally.
        /// </summary>
        private static void Write(LoginBonusWeekInfo packet, ProtoWriter writer)
        {
            // Only the exact type is accepted; a derived instance throws instead of being written
            // without its extra members.
            if (packet.GetType() != typeof(LoginBonusWeekInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LoginBonusWeekInfo), packet.GetType());
            }
            if (packet.Enabled)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(packet.Enabled, writer);
            }
            // protobuf-net's BCL helper encodes a DateTime as a nested message, hence the
            // length-delimited wire type. A default DateTime is still emitted here.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            BclHelpers.WriteDateTime(packet.EndTime, writer);
            if (packet.Id != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.Id, writer);
            }
            // NORMAL is the default that is left out; any other value is written as its underlying
            // integer.
            if (packet.LoginType != UserLoginType.NORMAL)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) packet.LoginType, writer);
            }
            if (packet.ReturnDays != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.ReturnDays, writer);
            }
            if (packet.Reward != null)
            {
                // Field 6 is repeated and unpacked, with one header per element. Null elements are
                // dropped, so an array {a, null, b} reads back as the two items {a, b}.
                foreach (LoginBonusWeekRewardItem item in packet.Reward)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                        // StartSubItem reserves the length prefix that EndSubItem fills in once
                        // the item's fields are written. The two calls must stay paired around the
                        // nested Write.
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            BclHelpers.WriteDateTime(packet.StartTime, writer);
            if (packet.Title != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(packet.Title, writer);
            }
        }

        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0 at the end of the current message or
        /// sub-item. If a packet is passed in, fields are merged into that instance. Otherwise one
        /// is created when the first field is read, or after the loop for an empty message, so the
        /// result is never null.
        /// </summary>
        private static LoginBonusWeekInfo Read(LoginBonusWeekInfo packet, ProtoReader reader)
        {
            int fieldNumber;
            // The nested ifs dispatch on field number: 1 Enabled, 2 EndTime, 3 Id, 4 LoginType, 5
            // ReturnDays, 6 Reward, 7 StartTime, 8 Title. Any other number reaches SkipField.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (fieldNumber != 1)
                {
                    if (fieldNumber != 2)
                    {
                        if (fieldNumber != 3)
                        {
                            if (fieldNumber != 4)
                            {
                                if (fieldNumber != 5)
                                {
                                    if (fieldNumber != 6)
                                    {
                                        if (fieldNumber != 7)
                                        {
                                            if (fieldNumber == 8)
                                            {
                                                if (packet == null)
                                                {
                                                    LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                                    // The new instance is registered with the reader's
                                                    // object tracking as soon as it is constructed,
                                                    // before any field value is stored in it.
                                                    ProtoReader.NoteObject(info, reader);
                                                    packet = info;
                                                }
                                                string title = reader.ReadString();
                                                // A null result leaves the current Title as it is
                                                // rather than clearing it.
                                                if (title != null)
                                                {
                                                    packet.Title = title;
                                                }
                                            }
                                            else
                                            {
                                                if (packet == null)
                                                {
                                                    LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                                    ProtoReader.NoteObject(info, reader);
                                                    packet = info;
                                                }
                                                // Unknown field numbers are skipped according to
                                                // their wire type, so they do not stop the parse.
                                                reader.SkipField();
                                            }
                                        }
                                        else
                                        {
                                            if (packet == null)
                                            {
                                                LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                                ProtoReader.NoteObject(info, reader);
                                                packet = info;
                                            }
                                            // Reads the nested BCL DateTime message that the
                                            // matching writer produced for field 7.
                                            DateTime startTime = BclHelpers.ReadDateTime(reader);
                                            packet.StartTime = startTime;
                                        }
                                    }
                                    else
                                    {
                                        if (packet == null)
                                        {
                                            LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                            ProtoReader.NoteObject(info, reader);
                                            packet = info;
                                        }
                                        // Rewards are appended to any array already on the packet
                                        // instead of replacing it. This also collects field 6
                                        // entries that appear in separate runs within the message.
                                        LoginBonusWeekRewardItem[] reward = packet.Reward;
                                        LoginBonusWeekRewardItem[] rewardItems = null;
                                        List<LoginBonusWeekRewardItem> readItems = new List<LoginBonusWeekRewardItem>();
                                        // The current field number (6) is captured so that
                                        // TryReadFieldHeader below consumes only headers of this
                                        // same field.
                                        int itemField = reader.FieldNumber;
                                        // The loop continues while the next header is again field
                                        // 6. A header with any other number is left unread for the
                                        // outer loop.
                                        do
                                        {
                                            SubItemToken token = ProtoReader.StartSubItem(reader);
                                            // Passing null makes the item reader create a fresh
                                            // item for each element.
                                            LoginBonusWeekRewardItem item = Read((LoginBonusWeekRewardItem) null, reader);
                                            ProtoReader.EndSubItem(token, reader);
                                            readItems.Add(item);
                                        }
                                        while (reader.TryReadFieldHeader(itemField));
                                        // Example: two rewards already on the packet and three
                                        // just read give a five-element array, with the existing
                                        // ones at indices 0 and 1 and the new ones at 2 to 4.
                                        int existingCount = (reward == null) ? 0 : reward.Length;
                                        rewardItems = new LoginBonusWeekRewardItem[existingCount + readItems.Count];
                                        if (existingCount != 0)
                                        {
                                            reward.CopyTo(rewardItems, 0);
                                        }
                                        readItems.CopyTo(rewardItems, existingCount);
                                        if (rewardItems != null)
                                        {
                                            packet.Reward = rewardItems;
                                        }
                                    }
                                }
                                else
                                {
                                    if (packet == null)
                                    {
                                        LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                        ProtoReader.NoteObject(info, reader);
                                        packet = info;
                                    }
                                    int returnDays = reader.ReadInt32();
                                    packet.ReturnDays = returnDays;
                                }
                            }
                            else
                            {
                                if (packet == null)
                                {
                                    LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                    ProtoReader.NoteObject(info, reader);
                                    packet = info;
                                }
                                // The integer is cast to UserLoginType without a range check, so a
                                // value the enum does not name is kept as a plain number.
                                UserLoginType loginType = (UserLoginType) reader.ReadInt32();
                                packet.LoginType = loginType;
                            }
                        }
                        else
                        {
                            if (packet == null)
                            {
                                LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                                ProtoReader.NoteObject(info, reader);
                                packet = info;
                            }
                            int id = reader.ReadInt32();
                            packet.Id = id;
                        }
                    }
                    else
                    {
                        if (packet == null)
                        {
                            LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                            ProtoReader.NoteObject(info, reader);
                            packet = info;
                        }
                        // If a scalar field appears more than once, a later occurrence overwrites
                        // the earlier one.
                        DateTime endTime = BclHelpers.ReadDateTime(reader);
                        packet.EndTime = endTime;
                    }
                }
                else
                {
                    if (packet == null)
                    {
                        LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                        ProtoReader.NoteObject(info, reader);
                        packet = info;
                    }
                    bool enabled = reader.ReadBoolean();
                    packet.Enabled = enabled;
                }
            }
            // An empty message still yields a default instance, registered with the reader like
            // the others.
            if (packet == null)
            {
                LoginBonusWeekInfo info = new LoginBonusWeekInfo();
                ProtoReader.NoteObject(info, reader);
                packet = info;
            }
            return packet;
        }

        /// <summary>
        /// Writes fields 1 to 4 of a reward item, leaving out zero numbers and a null Reward
        /// string. An item whose values are all defaults becomes an empty sub-message, which reads
        /// back as a default item.
        /// </summary>
        private static void Write(LoginBonusWeekRewardItem packet, ProtoWriter writer)
        {
            if (packet.GetType() != typeof(LoginBonusWeekRewardItem))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(LoginBonusWeekRewardItem), packet.GetType());
            }
            if (packet.BonusValue != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.BonusValue, writer);
            }
            if (packet.Reward != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(packet.Reward, writer);
            }
            if (packet.RewardAmount != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.RewardAmount, writer);
            }
            if (packet.VipLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.VipLevel, writer);
            }
        }

        /// <summary>
        /// Fields 1 to 4 map back to BonusValue, Reward, RewardAmount and VipLevel, and other
        /// numbers are skipped. The week info reader calls this with null, so the item is created
        /// here.
        /// </summary>
        private static LoginBonusWeekRewardItem Read(LoginBonusWeekRewardItem packet, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (fieldNumber != 1)
                {
                    if (fieldNumber != 2)
                    {
                        if (fieldNumber != 3)
                        {
                            if (fieldNumber != 4)
                            {
                                if (packet == null)
                                {
                                    LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                                    ProtoReader.NoteObject(item, reader);
                                    packet = item;
                                }
                                reader.SkipField();
                            }
                            else
                            {
                                if (packet == null)
                                {
                                    LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                                    ProtoReader.NoteObject(item, reader);
                                    packet = item;
                                }
                                int vipLevel = reader.ReadInt32();
                                packet.VipLevel = vipLevel;
                            }
                        }
                        else
                        {
                            if (packet == null)
                            {
                                LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                                ProtoReader.NoteObject(item, reader);
                                packet = item;
                            }
                            int rewardAmount = reader.ReadInt32();
                            packet.RewardAmount = rewardAmount;
                        }
                    }
                    else
                    {
                        if (packet == null)
                        {
                            LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                            ProtoReader.NoteObject(item, reader);
                            packet = item;
                        }
                        string reward = reader.ReadString();
                        // A null result does not overwrite an existing Reward value.
                        if (reward != null)
                        {
                            packet.Reward = reward;
                        }
                    }
                }
                else
                {
                    if (packet == null)
                    {
                        LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                        ProtoReader.NoteObject(item, reader);
                        packet = item;
                    }
                    int bonusValue = reader.ReadInt32();
                    packet.BonusValue = bonusValue;
                }
            }
            // An empty sub-message yields a default item rather than null, so reading never puts
            // null entries into a reward array.
            if (packet == null)
            {
                LoginBonusWeekRewardItem item = new LoginBonusWeekRewardItem();
                ProtoReader.NoteObject(item, reader);
                packet = item;
            }
            return packet;
        }

        /// <summary>
        /// Uses the same layout as the week login bonus without LoginType and ReturnDays: Enabled
        /// 1, EndTime 2, Id 3, rewards 4, StartTime 5, Title 6. A given field number therefore
        /// means different things in the two messages.
        /// </summary>
        private static void Write(ConnectionTimeBonusInfo packet, ProtoWriter writer)
        {
            if (packet.GetType() != typeof(ConnectionTimeBonusInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ConnectionTimeBonusInfo), packet.GetType());
            }
            if (packet.Enabled)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(packet.Enabled, writer);
            }
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // EndTime is always written, even when it holds the default DateTime.
            BclHelpers.WriteDateTime(packet.EndTime, writer);
            if (packet.Id != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.Id, writer);
            }
            if (packet.Reward != null)
            {
                // Field 4 is repeated and unpacked, and null entries are skipped, so the array can
                // shrink on a round trip.
                foreach (ConnectionTimeBonusItem item in packet.Reward)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            BclHelpers.WriteDateTime(packet.StartTime, writer);
            if (packet.Title != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(packet.Title, writer);
            }
        }

        /// <summary>
        /// Uses the same read pattern as the week login bonus reader. Fields 1 to 6 map to Enabled,
        /// EndTime, Id, Reward, StartTime and Title, and other numbers are skipped.
        /// </summary>
        private static ConnectionTimeBonusInfo Read(ConnectionTimeBonusInfo packet, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (fieldNumber != 1)
                {
                    if (fieldNumber != 2)
                    {
                        if (fieldNumber != 3)
                        {
                            if (fieldNumber != 4)
                            {
                                if (fieldNumber != 5)
                                {
                                    if (fieldNumber == 6)
                                    {
                                        if (packet == null)
                                        {
                                            ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                                            ProtoReader.NoteObject(info, reader);
                                            packet = info;
                                        }
                                        // A null string keeps the existing Title.
                                        string title = reader.ReadString();
                                        if (title != null)
                                        {
                                            packet.Title = title;
                                        }
                                    }
                                    else
                                    {
                                        if (packet == null)
                                        {
                                            ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                                            ProtoReader.NoteObject(info, reader);
                                            packet = info;
                                        }
                                        reader.SkipField();
                                    }
                                }
                                else
                                {
                                    if (packet == null)
                                    {
                                        ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                                        ProtoReader.NoteObject(info, reader);
                                        packet = info;
                                    }
                                    // Reads the nested DateTime message written under field 5.
                                    DateTime startTime = BclHelpers.ReadDateTime(reader);
                                    packet.StartTime = startTime;
                                }
                            }
                            else
                            {
                                if (packet == null)
                                {
                                    ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                                    ProtoReader.NoteObject(info, reader);
                                    packet = info;
                                }
                                // New items are appended after any existing array. Example: one
                                // existing item plus two read gives three, with the existing one
                                // first.
                                ConnectionTimeBonusItem[] reward = packet.Reward;
                                ConnectionTimeBonusItem[] rewardItems = null;
                                List<ConnectionTimeBonusItem> readItems = new List<ConnectionTimeBonusItem>();
                                // Field 4 is captured so that only consecutive field 4 headers are
                                // consumed by the loop below.
                                int itemField = reader.FieldNumber;
                                do
                                {
                                    SubItemToken token = ProtoReader.StartSubItem(reader);
                                    // Each element is read from its own length-prefixed sub-item
                                    // into a newly created item.
                                    ConnectionTimeBonusItem item = Read((ConnectionTimeBonusItem) null, reader);
                                    ProtoReader.EndSubItem(token, reader);
                                    readItems.Add(item);
                                }
                                while (reader.TryReadFieldHeader(itemField));
                                int existingCount = (reward == null) ? 0 : reward.Length;
                                rewardItems = new ConnectionTimeBonusItem[existingCount + readItems.Count];
                                if (existingCount != 0)
                                {
                                    reward.CopyTo(rewardItems, 0);
                                }
                                readItems.CopyTo(rewardItems, existingCount);
                                if (rewardItems != null)
                                {
                                    packet.Reward = rewardItems;
                                }
                            }
                        }
                        else
                        {
                            if (packet == null)
                            {
                                ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                                ProtoReader.NoteObject(info, reader);
                                packet = info;
                            }
                            // The Id is read as a plain Int32, and a later occurrence overwrites
                            // an earlier one.
                            int id = reader.ReadInt32();
                            packet.Id = id;
                        }
                    }
                    else
                    {
                        if (packet == null)
                        {
                            ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                            ProtoReader.NoteObject(info, reader);
                            packet = info;
                        }
                        DateTime endTime = BclHelpers.ReadDateTime(reader);
                        packet.EndTime = endTime;
                    }
                }
                else
                {
                    if (packet == null)
                    {
                        ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                        ProtoReader.NoteObject(info, reader);
                        packet = info;
                    }
                    bool enabled = reader.ReadBoolean();
                    packet.Enabled = enabled;
                }
            }
            // An empty message still returns a registered default instance rather than null.
            if (packet == null)
            {
                ConnectionTimeBonusInfo info = new ConnectionTimeBonusInfo();
                ProtoReader.NoteObject(info, reader);
                packet = info;
            }
            return packet;
        }

        /// <summary>
        /// Writes ConnectionTimeMin, Reward and RewardAmount as fields 1 to 3, each only when it is
        /// not the default.
        /// </summary>
        private static void Write(ConnectionTimeBonusItem packet, ProtoWriter writer)
        {
            if (packet.GetType() != typeof(ConnectionTimeBonusItem))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ConnectionTimeBonusItem), packet.GetType());
            }
            if (packet.ConnectionTimeMin != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.ConnectionTimeMin, writer);
            }
            if (packet.Reward != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(packet.Reward, writer);
            }
            if (packet.RewardAmount != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(packet.RewardAmount, writer);
            }
        }

        /// <summary>
        /// Fields 1 to 3 map back to ConnectionTimeMin, Reward and RewardAmount, and other numbers
        /// are skipped. Called with null from the info reader, so the item is created on the first
        /// field.
        /// </summary>
        private static ConnectionTimeBonusItem Read(ConnectionTimeBonusItem packet, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (fieldNumber != 1)
                {
                    if (fieldNumber != 2)
                    {
                        if (fieldNumber != 3)
                        {
                            if (packet == null)
                            {
                                ConnectionTimeBonusItem item = new ConnectionTimeBonusItem();
                                ProtoReader.NoteObject(item, reader);
                                packet = item;
                            }
                            reader.SkipField();
                        }
                        else
                        {
                            if (packet == null)
                            {
                                ConnectionTimeBonusItem item = new ConnectionTimeBonusItem();
                                ProtoReader.NoteObject(item, reader);
                                packet = item;
                            }
                            int rewardAmount = reader.ReadInt32();
                            packet.RewardAmount = rewardAmount;
                        }
                    }
                    else
                    {
                        if (packet == null)
                        {
                            ConnectionTimeBonusItem item = new ConnectionTimeBonusItem();
                            ProtoReader.NoteObject(item, reader);
                            packet = item;
                        }
                        // A null result leaves Reward unchanged.
                        string reward = reader.ReadString();
                        if (reward != null)
                        {
                            packet.Reward = reward;
                        }
                    }
                }
                else
                {
                    if (packet == null)
                    {
                        ConnectionTimeBonusItem item = new ConnectionTimeBonusItem();
                        ProtoReader.NoteObject(item, reader);
                        packet = item;
                    }
                    int connectionTimeMin = reader.ReadInt32();
                    packet.ConnectionTimeMin = connectionTimeMin;
                }
            }
            // An empty sub-message yields a default item, never null.
            if (packet == null)
            {
                ConnectionTimeBonusItem item = new ConnectionTimeBonusItem();
                ProtoReader.NoteObject(item, reader);
                packet = item;
            }
            return packet;
        }

        /// <summary>
        /// Writes a StageAction in protobuf-net's inheritance layout. If the instance matches one
        /// of seven known subtypes, that subtype's fields go first as a nested message under its
        /// own field number. The base fields 1 to 4 then follow at this level. The checks run in
        /// the order listed, so an object that matches more than one of them is written under the
        /// first match.
        /// </summary>
        private static void Write(StageAction packet, ProtoWriter writer)
        {
            StageSkillCastAction skillCastAction = packet as StageSkillCastAction;
            if (packet is StageSkillCastAction)
            {
                // The subtype field numbers run consecutively from 0x20e (526) to 0x215 (533),
                // with 530 written in decimal. A reader must map each number back to the same
                // subtype.
                ProtoWriter.WriteFieldHeader(0x20e, WireType.String, writer);
                // The subtype's fields are wrapped in their own sub-item so that they stay apart
                // from the base fields written afterwards.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(skillCastAction, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else
            {
                StageSkillAction skillAction = packet as StageSkillAction;
                if (packet is StageSkillAction)
                {
                    ProtoWriter.WriteFieldHeader(0x20f, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(skillAction, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
                else
                {
                    StageEffectAction effectAction = packet as StageEffectAction;
                    if (packet is StageEffectAction)
                    {
                        ProtoWriter.WriteFieldHeader(0x210, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                        Write(effectAction, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                    else
                    {
                        StageGatheringAction gatheringAction = packet as StageGatheringAction;
                        if (packet is StageGatheringAction)
                        {
                            ProtoWriter.WriteFieldHeader(0x211, WireType.String, writer);
                            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                            Write(gatheringAction, writer);
                            ProtoWriter.EndSubItem(token, writer);
                        }
                        else
                        {
                            StageSpawnNpcAction spawnNpcAction = packet as StageSpawnNpcAction;
                            if (packet is StageSpawnNpcAction)
                            {
                                ProtoWriter.WriteFieldHeader(530, WireType.String, writer);
                                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                                Write(spawnNpcAction, writer);
                                ProtoWriter.EndSubItem(token, writer);
                            }
                            else
                            {
                                StageChangePcClassAction changePcClassAction = packet as StageChangePcClassAction;
                                if (packet is StageChangePcClassAction)
                                {
                                    ProtoWriter.WriteFieldHeader(0x213, WireType.String, writer);
                                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                                    Write(changePcClassAction, writer);
                                    ProtoWriter.EndSubItem(token, writer);
                                }
                                else
                                {
                                    StageChangeBurstAction changeBurstAction = packet as StageChangeBurstAction;
                                    if (packet is StageChangeBurstAction)
                                    {
                                        ProtoWriter.WriteFieldHeader(0x214, WireType.String, writer);
                                        SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                                        Write(changeBurstAction, writer);
                                        ProtoWriter.EndSubItem(token, writer);
                                    }
                                    else
                                    {
                                        StageHpRegenAction hpRegenAction = packet as StageHpRegenAction;
                                        if (packet is StageHpRegenAction)
                                        {
                                            ProtoWriter.WriteFieldHeader(0x215, WireType.String, writer);
                                            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                                            Write(hpRegenAction, writer);
                                            ProtoWriter.EndSubItem(token, writer);
                                        }
                                        else if (packet.GetType() != typeof(StageAction))
                                        {
                                            // A plain StageAction passes through without a subtype
                                            // field. Any other derived type throws here, before
                                            // the base fields are written.
                                            TypeModel.ThrowUnexpectedSubtype(typeof(StageAction), packet.GetType());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each key is written through the ObjectKey overload, chosen by the cast, inside its
            // own length-prefixed sub-item. A null key is left out.
            StageObjectKey casterKey = packet.CasterKey;
            if (casterKey != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken casterToken = ProtoWriter.StartSubItem(casterKey, writer);
                Write((ObjectKey) casterKey, writer);
                ProtoWriter.EndSubItem(casterToken, writer);
            }
            StageObjectKey targetKey = packet.TargetKey;
            if (targetKey != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken targetToken = ProtoWriter.StartSubItem(targetKey, writer);
                Write((ObjectKey) targetKey, writer);
                ProtoWriter.EndSubItem(targetToken, writer);
            }
            // Time is always written, even when it is the default DateTime.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            BclHelpers.WriteDateTime(packet.Time, writer);
            // NONE is left out, so a reader keeps whatever default the constructor gives Type;
            // other values are written as their underlying integer.
            if (packet.Type != StageActionType.NONE)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) packet.Type, writer);
            }
        }
    }
