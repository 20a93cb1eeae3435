/*
 * Converts the rank-robbing and guild-rank packets to and from protobuf wire format using
 * protobuf-net's low-level ProtoWriter and ProtoReader. Each packet has a Write overload that
 * checks the exact runtime type and then emits its fields in ascending field-number order,
 * skipping zero, false and null values but always emitting DateTime fields. The matching Read
 * overload loops over field headers, creates the packet lazily on the first header, merges into an
 * existing instance when one is passed, and skips unknown fields. Nested messages, list elements
 * and dictionary entries are handed to other Write and Read overloads of this class, each wrapped
 * in a length-prefixed sub-item token that must be ended on the same writer or reader that started
 * it.
 */
using SytaVia;
    using M2Share.Packet.CGPacket;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.IO.Compression;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        #region GCMyGuildRankAnsPacket
        /// <summary>
        /// Emits MyGuildRankData as length-delimited field 1 and Type as varint field 2; a null
        /// MyGuildRankData or a zero Type produces no bytes at all for that field.
        /// </summary>
        private static void Write(GCMyGuildRankAnsPacket obj, ProtoWriter dest)
        {
            // Exact type comparison, so a derived class is rejected here rather than being
            // serialized as the base layout with its extra members silently dropped.
            if (obj.GetType() != typeof(GCMyGuildRankAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCMyGuildRankAnsPacket), obj.GetType());
            }

            BaseGuildRankData val = obj.MyGuildRankData;
            if (val != null)
            {
                // Field 1 with WireType.String gives the header byte (1 << 3) | 2 = 0x0A, after
                // which the nested message bytes are framed with their length.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // The token from StartSubItem must be passed to EndSubItem after the nested Write
                // returns, because that is what closes the length prefix; writing anything else to
                // dest in between would land inside the sub-message.
                SubItemToken def_0F_2 = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(def_0F_2, dest);
            }

            GuildRankType val3 = obj.Type;
            // Only a non-zero enum value is written; for example Type with integer value 3 becomes
            // the two bytes 0x10 0x03, where 0x10 is (2 << 3) | 0 for varint field 2.
            if (val3 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)val3, dest);
            }

        }

        /// <summary>
        /// Fills obj from the reader, or builds a new packet when obj is null, and returns
        /// whichever instance ends up holding the data; callers must use the return value because
        /// obj may be replaced.
        /// </summary>
        private static GCMyGuildRankAnsPacket Read(GCMyGuildRankAnsPacket obj, ProtoReader me)
        {

            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-message, which
            // ends the loop; fields may arrive in any order and each case handles one field
            // number.
            while ((num = me.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // The packet is created only when the first field (or the end of input) is
                        // reached, and each case repeats this so whichever field comes first
                        // triggers creation; a reference comparison is used for the null test.
                        if ((object)obj == null)
                        {
                            GCMyGuildRankAnsPacket gCMyGuildRankAnsPacket = new GCMyGuildRankAnsPacket();
                            // The new instance is registered with the reader before any of its
                            // fields are read.
                            ProtoReader.NoteObject(gCMyGuildRankAnsPacket, me);
                            obj = gCMyGuildRankAnsPacket;
                        }
                        BaseGuildRankData val = obj.MyGuildRankData;
                        SubItemToken val2 = ProtoReader.StartSubItem(me);
                        // The existing MyGuildRankData is passed in, so a nested message merges
                        // into the current value instead of replacing it; when it is null the
                        // nested Read decides what to create.
                        BaseGuildRankData val3 = Read(val, me);
                        ProtoReader.EndSubItem(val2, me);
                        BaseGuildRankData val4 = val3;
                        // The property is only assigned when the nested Read produced an instance,
                        // so a null result never clears a value that was already there.
                        if (val4 != null)
                        {
                            obj.MyGuildRankData = val4;
                        }

                        continue;
                    case 2:
                        if ((object)obj == null)
                        {
                            GCMyGuildRankAnsPacket gCMyGuildRankAnsPacket2 = new GCMyGuildRankAnsPacket();
                            ProtoReader.NoteObject(gCMyGuildRankAnsPacket2, me);
                            obj = gCMyGuildRankAnsPacket2;
                        }
                        // The raw integer is cast to GuildRankType without a range check, so a
                        // number with no named enum member is stored as it is.
                        GuildRankType type = obj.Type = (GuildRankType)me.ReadInt32();
                        continue;
                    default:
                        if ((object)obj == null)
                        {
                            GCMyGuildRankAnsPacket gCMyGuildRankAnsPacket3 = new GCMyGuildRankAnsPacket();
                            ProtoReader.NoteObject(gCMyGuildRankAnsPacket3, me);
                            obj = gCMyGuildRankAnsPacket3;
                        }
                        // Unknown field numbers are skipped with their payload, which lets a
                        // packet carrying newer fields still be read by this code.
                        me.SkipField();
                        continue;
                }
            }
            // An empty message (no fields at all) still yields a fresh registered packet instead
            // of null.
            if ((object)obj == null)
            {
                GCMyGuildRankAnsPacket gCMyGuildRankAnsPacket4 = new GCMyGuildRankAnsPacket();
                ProtoReader.NoteObject(gCMyGuildRankAnsPacket4, me);
                obj = gCMyGuildRankAnsPacket4;
            }
            return obj;
        }
        #endregion

        #region CGStartRankRobReqPacket
        /// <summary>
        /// Writes StageId as varint field 1 and TargetRank as varint field 2, leaving out either
        /// one when it is zero; StageId 5 with TargetRank 0 encodes as just 0x08 0x05.
        /// </summary>
        private static void Write(CGStartRankRobReqPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(CGStartRankRobReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGStartRankRobReqPacket), obj.GetType());
            }

            int stageId = obj.StageId;
            // Zero is omitted because a reader that never sees field 1 keeps StageId at whatever
            // the new packet starts with, so a zero is expected to come back from the default
            // rather than from the stream.
            if (stageId != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                // WriteInt32 uses plain varint encoding, so a negative value takes ten bytes on
                // the wire while small positive values take one.
                ProtoWriter.WriteInt32(stageId, dest);
            }

            int targetRank = obj.TargetRank;
            if (targetRank != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(targetRank, dest);
            }

        }

        /// <summary>
        /// Reads StageId (field 1) and TargetRank (field 2) into obj or a newly created packet; if
        /// a field number appears twice, the later value wins.
        /// </summary>
        private static CGStartRankRobReqPacket Read(CGStartRankRobReqPacket obj, ProtoReader me)
        {

            int fieldNumber;
            while ((fieldNumber = me.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if ((object)obj == null)
                        {
                            CGStartRankRobReqPacket cGStartRankRobReqPacket = new CGStartRankRobReqPacket();
                            ProtoReader.NoteObject(cGStartRankRobReqPacket, me);
                            obj = cGStartRankRobReqPacket;
                        }
                        // Each occurrence overwrites the property, so repeated field 1 entries
                        // leave only the last value.
                        int stageId = obj.StageId = me.ReadInt32();
                        continue;
                    case 2:
                        if ((object)obj == null)
                        {
                            CGStartRankRobReqPacket cGStartRankRobReqPacket2 = new CGStartRankRobReqPacket();
                            ProtoReader.NoteObject(cGStartRankRobReqPacket2, me);
                            obj = cGStartRankRobReqPacket2;
                        }
                        int targetRank = obj.TargetRank = me.ReadInt32();
                        continue;
                    default:
                        if ((object)obj == null)
                        {
                            CGStartRankRobReqPacket cGStartRankRobReqPacket3 = new CGStartRankRobReqPacket();
                            ProtoReader.NoteObject(cGStartRankRobReqPacket3, me);
                            obj = cGStartRankRobReqPacket3;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                CGStartRankRobReqPacket cGStartRankRobReqPacket4 = new CGStartRankRobReqPacket();
                ProtoReader.NoteObject(cGStartRankRobReqPacket4, me);
                obj = cGStartRankRobReqPacket4;
            }
            return obj;
        }
        #endregion

        #region GCStartRankRobAnsPacket
        /// <summary>
        /// Writes each AsyncBattlePlayerInfo as its own length-delimited field 1 entry, then
        /// ErrorCode, PresetId and StageId as varint fields 2 to 4, each skipped when zero.
        /// </summary>
        private static void Write(GCStartRankRobAnsPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(GCStartRankRobAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCStartRankRobAnsPacket), obj.GetType());
            }

            List<AsyncBattlePlayerInfo> val = obj.AsyncBattlePlayerInfoList;
            if (val != null)
            {
                List<AsyncBattlePlayerInfo> val2 = val;
                // Repeated fields are written as one header per element rather than one packed
                // block, so an empty list and a null list both produce no field 1 bytes.
                foreach (AsyncBattlePlayerInfo item in val2)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken def_13_2 = ProtoWriter.StartSubItem(item, dest);
                    // Each element is passed to the AsyncBattlePlayerInfo overload of Write inside
                    // its own sub-item token, so the element's bytes are framed by their own
                    // length.
                    Write(item, dest);
                    ProtoWriter.EndSubItem(def_13_2, dest);
                }
            }

            ContentsErrorCode errorCode = obj.ErrorCode;
            // ErrorCode is compared with 0, so the enum member whose value is zero never appears
            // on the wire and a reader keeps the packet's starting value for it.
            if (errorCode != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }

            int presetId = obj.PresetId;
            if (presetId != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(presetId, dest);
            }

            int stageId = obj.StageId;
            if (stageId != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(stageId, dest);
            }

        }

        /// <summary>
        /// Reads the player list from field 1 and the three integer fields from fields 2 to 4,
        /// appending list elements to any list obj already holds.
        /// </summary>
        private static GCStartRankRobAnsPacket Read(GCStartRankRobAnsPacket obj, ProtoReader me)
        {

            int num;
            while ((num = me.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((object)obj == null)
                            {
                                GCStartRankRobAnsPacket gCStartRankRobAnsPacket = new GCStartRankRobAnsPacket();
                                ProtoReader.NoteObject(gCStartRankRobAnsPacket, me);
                                obj = gCStartRankRobAnsPacket;
                            }
                            // The original list reference is kept in val2 so the code can later
                            // tell whether a new list had to be created.
                            List<AsyncBattlePlayerInfo> asyncBattlePlayerInfoList = obj.AsyncBattlePlayerInfoList;
                            List<AsyncBattlePlayerInfo> val2 = asyncBattlePlayerInfoList;
                            if (asyncBattlePlayerInfoList == null)
                            {
                                // A list is created only when the property was null; otherwise
                                // elements are appended to the existing list in place.
                                asyncBattlePlayerInfoList = new List<AsyncBattlePlayerInfo>();
                            }
                            int fieldNumber;
                            // FieldNumber is the number of the header just read, and the inner
                            // loop uses it to consume every directly following element with the
                            // same number in one pass.
                            fieldNumber = me.FieldNumber;
                            // The do-while reads at least one element, because a field 1 header
                            // has already been consumed when this case is entered.
                            do
                            {
                                SubItemToken val3 = ProtoReader.StartSubItem(me);
                                // Each element is read with null so a fresh AsyncBattlePlayerInfo
                                // is built for every entry instead of merging consecutive entries
                                // into one object.
                                AsyncBattlePlayerInfo val4 = Read((AsyncBattlePlayerInfo)null, me);
                                ProtoReader.EndSubItem(val3, me);
                                asyncBattlePlayerInfoList.Add(val4);
                            }
                            while (me.TryReadFieldHeader(fieldNumber));
                            // val2 becomes the list only when it is a new list; for example, if
                            // the property already held 2 elements and 3 arrive, the same list now
                            // holds 5 and no assignment is needed, while a null property gets a
                            // new 3-element list assigned.
                            val2 = ((val2 != asyncBattlePlayerInfoList) ? asyncBattlePlayerInfoList : null);


                            if (val2 != null)
                            {
                                obj.AsyncBattlePlayerInfoList = val2;
                            }

                            continue;
                        }
                    case 2:
                        {
                            if ((object)obj == null)
                            {
                                GCStartRankRobAnsPacket gCStartRankRobAnsPacket2 = new GCStartRankRobAnsPacket();
                                ProtoReader.NoteObject(gCStartRankRobAnsPacket2, me);
                                obj = gCStartRankRobAnsPacket2;
                            }
                            // The error code is cast from the raw integer with no check that it
                            // names a ContentsErrorCode member.
                            ContentsErrorCode errorCode = obj.ErrorCode = (ContentsErrorCode)me.ReadInt32();
                            continue;
                        }
                    case 3:
                        {
                            if ((object)obj == null)
                            {
                                GCStartRankRobAnsPacket gCStartRankRobAnsPacket3 = new GCStartRankRobAnsPacket();
                                ProtoReader.NoteObject(gCStartRankRobAnsPacket3, me);
                                obj = gCStartRankRobAnsPacket3;
                            }
                            int presetId = obj.PresetId = me.ReadInt32();
                            continue;
                        }
                    case 4:
                        {
                            if ((object)obj == null)
                            {
                                GCStartRankRobAnsPacket gCStartRankRobAnsPacket4 = new GCStartRankRobAnsPacket();
                                ProtoReader.NoteObject(gCStartRankRobAnsPacket4, me);
                                obj = gCStartRankRobAnsPacket4;
                            }
                            int stageId = obj.StageId = me.ReadInt32();
                            continue;
                        }
                    default:
                        if ((object)obj == null)
                        {
                            GCStartRankRobAnsPacket gCStartRankRobAnsPacket5 = new GCStartRankRobAnsPacket();
                            ProtoReader.NoteObject(gCStartRankRobAnsPacket5, me);
                            obj = gCStartRankRobAnsPacket5;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                GCStartRankRobAnsPacket gCStartRankRobAnsPacket6 = new GCStartRankRobAnsPacket();
                ProtoReader.NoteObject(gCStartRankRobAnsPacket6, me);
                obj = gCStartRankRobAnsPacket6;
            }
            return obj;
        }
        #endregion

        #region CGEndRankRobReqPacket
        /// <summary>
        /// Writes BattleResult as varint field 1 only when its integer value is not zero, so a
        /// packet with a zero result produces an empty message body.
        /// </summary>
        private static void Write(CGEndRankRobReqPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(CGEndRankRobReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGEndRankRobReqPacket), obj.GetType());
            }

            BattleResult battleResult = obj.BattleResult;
            // The zero member of BattleResult is never written; a reader left without field 1
            // keeps whatever value the new packet starts with.
            if (battleResult != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)battleResult, dest);
            }

        }

        /// <summary>
        /// Reads BattleResult from field 1 into obj or a new packet, skipping any other field
        /// number.
        /// </summary>
        private static CGEndRankRobReqPacket Read(CGEndRankRobReqPacket obj, ProtoReader me)
        {

            int fieldNumber;
            while ((fieldNumber = me.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if ((object)obj == null)
                        {
                            CGEndRankRobReqPacket cGEndRankRobReqPacket = new CGEndRankRobReqPacket();
                            ProtoReader.NoteObject(cGEndRankRobReqPacket, me);
                            obj = cGEndRankRobReqPacket;
                        }
                        BattleResult battleResult = obj.BattleResult = (BattleResult)me.ReadInt32();
                        continue;
                    default:
                        if ((object)obj == null)
                        {
                            CGEndRankRobReqPacket cGEndRankRobReqPacket2 = new CGEndRankRobReqPacket();
                            ProtoReader.NoteObject(cGEndRankRobReqPacket2, me);
                            obj = cGEndRankRobReqPacket2;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                CGEndRankRobReqPacket cGEndRankRobReqPacket3 = new CGEndRankRobReqPacket();
                ProtoReader.NoteObject(cGEndRankRobReqPacket3, me);
                obj = cGEndRankRobReqPacket3;
            }
            return obj;
        }
        #endregion

        #region GCEndRankRobAnsPacket
        /// <summary>
        /// Writes AfterRank, BattleResult, BeforeRank, EnterTime, ErrorCode and the reward
        /// dictionary as fields 1 to 6, where EnterTime is written unconditionally and the others
        /// only when non-zero or non-null.
        /// </summary>
        private static void Write(GCEndRankRobAnsPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(GCEndRankRobAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCEndRankRobAnsPacket), obj.GetType());
            }

            int afterRank = obj.AfterRank;
            if (afterRank != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(afterRank, dest);
            }

            BattleResult battleResult = obj.BattleResult;
            if (battleResult != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)battleResult, dest);
            }

            int beforeRank = obj.BeforeRank;
            if (beforeRank != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(beforeRank, dest);
            }

            // Unlike the integer fields, EnterTime has no default check, so field 4 is present in
            // every encoded packet even when it holds DateTime.MinValue.
            DateTime enterTime = obj.EnterTime;
            // Field 4 with WireType.String gives the header byte (4 << 3) | 2 = 0x22; BclHelpers
            // then writes the DateTime as the length-delimited value that follows.
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            BclHelpers.WriteDateTime(enterTime, dest);


            ContentsErrorCode errorCode = obj.ErrorCode;
            if (errorCode != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }

            // Each dictionary entry is written as its own length-delimited field 6 entry holding
            // one key and its reward list, in the dictionary's enumeration order.
            Dictionary<StageFinishRewardType, List<StageRewardItem>> rewardObjectDic = obj.RewardObjectDic;
            if (rewardObjectDic != null)
            {
                Dictionary<StageFinishRewardType, List<StageRewardItem>> val = rewardObjectDic;
                // The struct enumerator is driven by hand; the dictionary must not be modified
                // while this loop runs or MoveNext throws.
                Dictionary<StageFinishRewardType, List<StageRewardItem>>.Enumerator val2 = val.GetEnumerator();
                while (val2.MoveNext())
                {
                    KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item = val2.Current;
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    // No object is passed to StartSubItem because each entry is a KeyValuePair
                    // struct and there is no instance to track.
                    SubItemToken val3 = ProtoWriter.StartSubItem(null, dest);
                    // The KeyValuePair overload of Write encodes the key and its list inside the
                    // sub-item opened above.
                    Write(item, dest);
                    ProtoWriter.EndSubItem(val3, dest);
                }
            }
        }

        /// <summary>
        /// Reads fields 1 to 6 into obj or a new packet, with field 6 entries added into
        /// RewardObjectDic one key at a time.
        /// </summary>
        private static GCEndRankRobAnsPacket Read(GCEndRankRobAnsPacket obj, ProtoReader me)
        {

            int num;
            while ((num = me.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket, me);
                            obj = gCEndRankRobAnsPacket;
                        }
                        int afterRank = obj.AfterRank = me.ReadInt32();
                        continue;
                    case 2:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket2 = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket2, me);
                            obj = gCEndRankRobAnsPacket2;
                        }
                        BattleResult battleResult = obj.BattleResult = (BattleResult)me.ReadInt32();
                        continue;
                    case 3:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket3 = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket3, me);
                            obj = gCEndRankRobAnsPacket3;
                        }
                        int beforeRank = obj.BeforeRank = me.ReadInt32();
                        continue;
                    case 4:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket4 = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket4, me);
                            obj = gCEndRankRobAnsPacket4;
                        }
                        // EnterTime is only changed when field 4 is present; because the writer
                        // always emits it, a packet from that writer always sets it.
                        DateTime enterTime = obj.EnterTime = BclHelpers.ReadDateTime(me);
                        continue;
                    case 5:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket5 = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket5, me);
                            obj = gCEndRankRobAnsPacket5;
                        }
                        ContentsErrorCode errorCode = obj.ErrorCode = (ContentsErrorCode)me.ReadInt32();
                        continue;
                    case 6:
                        {
                            if ((object)obj == null)
                            {
                                GCEndRankRobAnsPacket gCEndRankRobAnsPacket6 = new GCEndRankRobAnsPacket();
                                ProtoReader.NoteObject(gCEndRankRobAnsPacket6, me);
                                obj = gCEndRankRobAnsPacket6;
                            }
                            // As with the list fields, the original dictionary reference is kept
                            // so the code can decide whether a new dictionary must be assigned
                            // afterwards.
                            Dictionary<StageFinishRewardType, List<StageRewardItem>> rewardObjectDic = obj.RewardObjectDic;
                            Dictionary<StageFinishRewardType, List<StageRewardItem>> val2 = rewardObjectDic;
                            if (rewardObjectDic == null)
                            {
                                rewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>();
                            }
                            int fieldNumber;
                            // Consecutive field 6 entries are read in this one pass; a field 6 run
                            // that comes after another field re-enters this case and adds to the
                            // same dictionary.
                            fieldNumber = me.FieldNumber;
                            do
                            {
                                SubItemToken val3 = ProtoReader.StartSubItem(me);
                                // Each entry is read starting from a default KeyValuePair, so
                                // every key and its list come only from the stream.
                                KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item = Read(default(KeyValuePair<StageFinishRewardType, List<StageRewardItem>>), me);
                                ProtoReader.EndSubItem(val3, me);
                                // Dictionary.Add throws ArgumentException if a key is already
                                // present, whether it came earlier in this stream or was already
                                // in a dictionary passed in with obj, so the stream must carry
                                // each StageFinishRewardType key at most once.
                                rewardObjectDic.Add(item.Key, item.Value);
                            }
                            while (me.TryReadFieldHeader(fieldNumber));

                            // Only a newly created dictionary is assigned back; an existing one
                            // was filled in place, so the property already points at it.
                            val2 = ((val2 != rewardObjectDic) ? rewardObjectDic : null);
                            if (val2 != null)
                            {
                                obj.RewardObjectDic = val2;
                            }

                            continue;
                        }
                    default:
                        if ((object)obj == null)
                        {
                            GCEndRankRobAnsPacket gCEndRankRobAnsPacket7 = new GCEndRankRobAnsPacket();
                            ProtoReader.NoteObject(gCEndRankRobAnsPacket7, me);
                            obj = gCEndRankRobAnsPacket7;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                GCEndRankRobAnsPacket gCEndRankRobAnsPacket8 = new GCEndRankRobAnsPacket();
                ProtoReader.NoteObject(gCEndRankRobAnsPacket8, me);
                obj = gCEndRankRobAnsPacket8;
            }
            return obj;
        }
        #endregion

        #region CGGetTargetListRankRobReqPacket
        /// <summary>
        /// Writes Cost as varint field 1 only when it is true, so a true value becomes 0x08 0x01
        /// and a false one produces an empty message.
        /// </summary>
        private static void Write(CGGetTargetListRankRobReqPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(CGGetTargetListRankRobReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGGetTargetListRankRobReqPacket), obj.GetType());
            }

            bool cost = obj.Cost;
            // Leaving out false relies on a reader keeping Cost false when field 1 is absent.
            if (cost)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(cost, dest);
            }
        }

        /// <summary>
        /// Reads the Cost flag from field 1 into obj or a new packet; without field 1 the flag
        /// keeps its starting value.
        /// </summary>
        private static CGGetTargetListRankRobReqPacket Read(CGGetTargetListRankRobReqPacket obj, ProtoReader me)
        {

            int fieldNumber;
            while ((fieldNumber = me.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if ((object)obj == null)
                        {
                            CGGetTargetListRankRobReqPacket cGGetTargetListRankRobReqPacket = new CGGetTargetListRankRobReqPacket();
                            ProtoReader.NoteObject(cGGetTargetListRankRobReqPacket, me);
                            obj = cGGetTargetListRankRobReqPacket;
                        }
                        bool cost = obj.Cost = me.ReadBoolean();
                        continue;
                    default:
                        if ((object)obj == null)
                        {
                            CGGetTargetListRankRobReqPacket cGGetTargetListRankRobReqPacket2 = new CGGetTargetListRankRobReqPacket();
                            ProtoReader.NoteObject(cGGetTargetListRankRobReqPacket2, me);
                            obj = cGGetTargetListRankRobReqPacket2;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                CGGetTargetListRankRobReqPacket cGGetTargetListRankRobReqPacket3 = new CGGetTargetListRankRobReqPacket();
                ProtoReader.NoteObject(cGGetTargetListRankRobReqPacket3, me);
                obj = cGGetTargetListRankRobReqPacket3;
            }
            return obj;
        }
        #endregion

        #region GCGetTargetListRankRobAnsPacket
        /// <summary>
        /// Writes EnterTime and RefreshTime as fields 1 and 6 unconditionally, ErrorCode,
        /// MyBestRank and MyRank as varint fields 2, 4 and 5 when non-zero, and each RankRobTarget
        /// as its own length-delimited field 3 entry.
        /// </summary>
        private static void Write(GCGetTargetListRankRobAnsPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(GCGetTargetListRankRobAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCGetTargetListRankRobAnsPacket), obj.GetType());
            }

            // EnterTime is written before the other fields because it is field 1; fields are
            // emitted in ascending number order throughout this method.
            DateTime enterTime = obj.EnterTime;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteDateTime(enterTime, dest);


            ContentsErrorCode errorCode = obj.ErrorCode;
            if (errorCode != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }

            // Every target becomes a separate field 3 entry with header byte (3 << 3) | 2 = 0x1A,
            // so three targets produce three framed sub-messages and an empty list produces none.
            List<RankRobTarget> list = obj.List;
            if (list != null)
            {
                List<RankRobTarget> val = list;
                foreach (RankRobTarget item in val)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken def_3B_2 = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(def_3B_2, dest);
                }
            }

            int myBestRank = obj.MyBestRank;
            if (myBestRank != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(myBestRank, dest);
            }

            int myRank = obj.MyRank;
            if (myRank != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(myRank, dest);
            }



            // RefreshTime is always emitted as field 6, with header byte (6 << 3) | 2 = 0x32,
            // regardless of its value.
            DateTime refreshTime = obj.RefreshTime;
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            BclHelpers.WriteDateTime(refreshTime, dest);
        }

        /// <summary>
        /// Reads the two timestamps, the error code, both rank values and the target list into obj
        /// or a new packet, appending targets to an existing List when there is one.
        /// </summary>
        private static GCGetTargetListRankRobAnsPacket Read(GCGetTargetListRankRobAnsPacket obj, ProtoReader me)
        {

            int num;
            while ((num = me.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket, me);
                            obj = gCGetTargetListRankRobAnsPacket;
                        }
                        DateTime enterTime = obj.EnterTime = BclHelpers.ReadDateTime(me);
                        continue;
                    case 2:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket2 = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket2, me);
                            obj = gCGetTargetListRankRobAnsPacket2;
                        }
                        ContentsErrorCode errorCode = obj.ErrorCode = (ContentsErrorCode)me.ReadInt32();
                        continue;
                    case 3:
                        {
                            if ((object)obj == null)
                            {
                                GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket3 = new GCGetTargetListRankRobAnsPacket();
                                ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket3, me);
                                obj = gCGetTargetListRankRobAnsPacket3;
                            }
                            // Targets are appended to the current List; when it is null a new list
                            // is made and assigned only after the run of field 3 entries is read.
                            List<RankRobTarget> list = obj.List;
                            List<RankRobTarget> val2 = list;
                            if (list == null)
                            {
                                list = new List<RankRobTarget>();
                            }
                            int fieldNumber;
                            fieldNumber = me.FieldNumber;
                            do
                            {
                                SubItemToken val3 = ProtoReader.StartSubItem(me);
                                // Each target is read from null, so every field 3 entry becomes a
                                // separate RankRobTarget even when entries arrive back to back.
                                RankRobTarget val4 = Read((RankRobTarget)null, me);
                                ProtoReader.EndSubItem(val3, me);
                                list.Add(val4);
                            }
                            while (me.TryReadFieldHeader(fieldNumber));
                            // A non-null val2 here means a new list was created and must be stored
                            // on the packet; an existing list was filled in place and needs no
                            // assignment.
                            val2 = ((val2 != list) ? list : null);


                            if (val2 != null)
                            {
                                obj.List = val2;
                            }

                            continue;
                        }
                    case 4:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket4 = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket4, me);
                            obj = gCGetTargetListRankRobAnsPacket4;
                        }
                        int myBestRank = obj.MyBestRank = me.ReadInt32();
                        continue;
                    case 5:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket5 = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket5, me);
                            obj = gCGetTargetListRankRobAnsPacket5;
                        }
                        int myRank = obj.MyRank = me.ReadInt32();
                        continue;
                    case 6:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket6 = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket6, me);
                            obj = gCGetTargetListRankRobAnsPacket6;
                        }
                        // RefreshTime is read with the same DateTime helper used for EnterTime,
                        // and is left unchanged if field 6 never appears.
                        DateTime refreshTime = obj.RefreshTime = BclHelpers.ReadDateTime(me);
                        continue;
                    default:
                        if ((object)obj == null)
                        {
                            GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket7 = new GCGetTargetListRankRobAnsPacket();
                            ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket7, me);
                            obj = gCGetTargetListRankRobAnsPacket7;
                        }
                        me.SkipField();
                        continue;
                }
            }
            if ((object)obj == null)
            {
                GCGetTargetListRankRobAnsPacket gCGetTargetListRankRobAnsPacket8 = new GCGetTargetListRankRobAnsPacket();
                ProtoReader.NoteObject(gCGetTargetListRankRobAnsPacket8, me);
                obj = gCGetTargetListRankRobAnsPacket8;
            }
            return obj;
        }
        #endregion

        #region CGGetMyBestRankReqPacket

        /// <summary>
        /// Checks only that obj is exactly CGGetMyBestRankReqPacket and writes no fields, so the
        /// encoded message body is always empty.
        /// </summary>
        private static void Write(CGGetMyBestRankReqPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(CGGetMyBestRankReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGGetMyBestRankReqPacket), obj.GetType());
            }
        }

        #endregion
    }
