/*
 * Reads and writes friend and mail records in the protobuf-net wire format, using the ProtoReader
 * or ProtoWriter passed in by the caller. Each Write overload accepts only its exact type and
 * emits the fields by number. Zero, false and null values are skipped, while DateTime fields are
 * always written. Each Read overload loops over field headers and fills either the instance it is
 * given or one it creates on the first field, and it always returns an object. The SimplePcData
 * reader can switch its result to a subtype when it meets one of five higher field numbers. It
 * then reads that subtype's nested message through the matching Read overload, between paired
 * StartSubItem and EndSubItem calls.
 */
#pragma warning disable CS1591, CS0612, CS3021
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Reads one SimplePcData message, or one of its subtypes, and returns the filled instance. A
    /// non-null obj is updated in place, and a null one is created on the first field. Fields 1 to
    /// 19 hold base values. Fields 515, 534, 538, 693 and 694 each carry a nested message that
    /// turns the result into FriendData, TownPcData, GuildMemberInfo, TownBattleHistory or
    /// BreakInEnemyHistory. Because the returned reference can differ from the obj passed in,
    /// callers must use the return value.
    /// </summary>
    static SytaVia.SimplePcData Read(SytaVia.SimplePcData obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader gives the next field number, or 0 once the current message or sub-item
        // is used up, which ends the loop. Fields may arrive in any order. A field that repeats
        // simply overwrites the earlier value.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // The instance is built only when the first field arrives. NoteObject
                    // registers it with the reader so that reference tracking sees this same
                    // object. Every case below opens with the same check.
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // The wire integer is cast to the enum with no range check, so an unlisted
                    // number is stored unchanged.
                    var adminInfo = (SytaVia.AdminLevel)reader.ReadInt32();
                    obj.AdminInfo = adminInfo;
                    break;
                case 2:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var attrType = (SytaVia.ClassAttribute)reader.ReadInt32();
                    obj.AttrType = attrType;
                    break;
                case 3:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // The value is copied directly. If field 3 is absent, CombatPower keeps
                    // whatever the instance already held.
                    var combatPower = reader.ReadInt32();
                    obj.CombatPower = combatPower;
                    break;
                case 4:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var faction = (SytaVia.Faction)reader.ReadInt32();
                    obj.Faction = faction;
                    break;
                case 5:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var frameId = reader.ReadInt32();
                    obj.FrameId = frameId;
                    break;
                case 6:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var gender = (SytaVia.Gender)reader.ReadInt32();
                    obj.Gender = gender;
                    break;
                case 7:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // Guild and character ids (field 9) are 64-bit and are read with ReadInt64,
                    // unlike the 32-bit profile and frame ids.
                    var guildId = reader.ReadInt64();
                    obj.GuildId = guildId;
                    break;
                case 8:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var guildName = reader.ReadString();
                    // A null string leaves the previous GuildName in place instead of clearing it.
                    // The same rule applies to Name in case 11.
                    if(guildName != null)
                    {
                        obj.GuildName = guildName;
                    }
                    break;
                case 9:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var id = reader.ReadInt64();
                    obj.Id = id;
                    break;
                case 10:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // BclHelpers.ReadDateTime decodes the nested form that
                    // BclHelpers.WriteDateTime produces. The Write overloads give that form a
                    // WireType.String header.
                    var lastLoginTime = BclHelpers.ReadDateTime(reader);
                    obj.LastLoginTime = lastLoginTime;
                    break;
                case 11:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var name = reader.ReadString();
                    if(name != null)
                    {
                        obj.Name = name;
                    }
                    break;
                case 12:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var profileId = reader.ReadInt32();
                    obj.ProfileId = profileId;
                    break;
                case 13:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // Grade and rebirth (case 16) are read as bytes and the class level (case 15)
                    // as Int16. These are narrower than the Int32 used for the class id in case
                    // 14.
                    var classGrade = reader.ReadByte();
                    obj.RepresentClassGrade = classGrade;
                    break;
                case 14:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var classId = reader.ReadInt32();
                    obj.RepresentClassId = classId;
                    break;
                case 15:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var classLevel = reader.ReadInt16();
                    obj.RepresentClassLevel = classLevel;
                    break;
                case 16:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var classRebirth = reader.ReadByte();
                    obj.RepresentClassRebirth = classRebirth;
                    break;
                case 17:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var honorTitle = reader.ReadInt32();
                    obj.SelectHonorTitle = honorTitle;
                    break;
                case 18:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    var vipExp = reader.ReadInt32();
                    obj.VIPExp = vipExp;
                    break;
                case 19:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    // The VIP level is an Int16 while the VIP experience in case 18 is an Int32,
                    // so the two need different reader calls.
                    var vipLevel = reader.ReadInt16();
                    obj.VIPLevel = vipLevel;
                    break;
                case 515:
                    // If the object built so far is not a FriendData, a new FriendData is created
                    // and registered. Merge then gives it the base values already read, so fields
                    // 1 to 19 that came before 515 survive the switch. When obj is still null,
                    // nothing is merged: the cast yields null and the FriendData reader creates
                    // the instance itself.
                    if(obj != null && !(obj is SytaVia.FriendData))
                    {
                        var newFriend = new SytaVia.FriendData();
                        ProtoReader.NoteObject(newFriend, reader);
                        obj = (SytaVia.SimplePcData)ProtoReader.Merge(reader, obj, newFriend);
                    }
                    // The FriendData payload is a length-delimited sub-message. StartSubItem
                    // confines the nested Read to it, and EndSubItem with the same token returns
                    // the reader to the outer message. The two calls must stay paired and in this
                    // order.
                    SubItemToken friendToken = ProtoReader.StartSubItem(reader);
                    SytaVia.FriendData friend = Read((SytaVia.FriendData)(object)obj, reader);
                    ProtoReader.EndSubItem(friendToken, reader);
                    // obj now refers to the subtype instance, so later base fields land on it and
                    // it is what the method returns.
                    obj = friend;
                    break;
                case 534:
                    // Field 534 follows the same upgrade, merge and nested-read sequence as 515,
                    // with TownPcData and its own Read overload.
                    if(obj != null && !(obj is SytaVia.TownPcData))
                    {
                        var newTownPc = new SytaVia.TownPcData();
                        ProtoReader.NoteObject(newTownPc, reader);
                        obj = (SytaVia.SimplePcData)ProtoReader.Merge(reader, obj, newTownPc);
                    }
                    SubItemToken townPcToken = ProtoReader.StartSubItem(reader);
                    SytaVia.TownPcData townPc = Read((SytaVia.TownPcData)(object)obj, reader);
                    ProtoReader.EndSubItem(townPcToken, reader);
                    obj = townPc;
                    break;
                case 538:
                    // Field 538 follows the same sequence with GuildMemberInfo. Fields 693 and 694
                    // below do the same with their own types.
                    if(obj != null && !(obj is SytaVia.GuildMemberInfo))
                    {
                        var newGuildMember = new SytaVia.GuildMemberInfo();
                        ProtoReader.NoteObject(newGuildMember, reader);
                        obj = (SytaVia.SimplePcData)ProtoReader.Merge(reader, obj, newGuildMember);
                    }
                    SubItemToken guildMemberToken = ProtoReader.StartSubItem(reader);
                    SytaVia.GuildMemberInfo guildMember = Read((SytaVia.GuildMemberInfo)(object)obj, reader);
                    ProtoReader.EndSubItem(guildMemberToken, reader);
                    obj = guildMember;
                    break;
                case 693:
                    // Example: a stream holding field 9 = 42 and then field 693 yields a
                    // TownBattleHistory. Merge carries Id 42 over from the SimplePcData built for
                    // field 9, and the nested message then fills the TownBattleHistory part.
                    if(obj != null && !(obj is SytaVia.TownBattleHistory))
                    {
                        var newTownBattle = new SytaVia.TownBattleHistory();
                        ProtoReader.NoteObject(newTownBattle, reader);
                        obj = (SytaVia.SimplePcData)ProtoReader.Merge(reader, obj, newTownBattle);
                    }
                    SubItemToken townBattleToken = ProtoReader.StartSubItem(reader);
                    SytaVia.TownBattleHistory townBattle = Read((SytaVia.TownBattleHistory)(object)obj, reader);
                    ProtoReader.EndSubItem(townBattleToken, reader);
                    obj = townBattle;
                    break;
                case 694:
                    // If field 694 follows an earlier subtype field, such as 693, obj is not a
                    // BreakInEnemyHistory. A second merge then copies the current object into a
                    // fresh BreakInEnemyHistory.
                    if(obj != null && !(obj is SytaVia.BreakInEnemyHistory))
                    {
                        var newBreakIn = new SytaVia.BreakInEnemyHistory();
                        ProtoReader.NoteObject(newBreakIn, reader);
                        obj = (SytaVia.SimplePcData)ProtoReader.Merge(reader, obj, newBreakIn);
                    }
                    SubItemToken breakInToken = ProtoReader.StartSubItem(reader);
                    SytaVia.BreakInEnemyHistory breakIn = Read((SytaVia.BreakInEnemyHistory)(object)obj, reader);
                    ProtoReader.EndSubItem(breakInToken, reader);
                    obj = breakIn;
                    break;
                default:
                    // An unrecognised field number still creates the instance. SkipField then
                    // steps over the field's payload, so the loop continues with the next header.
                    if((object)obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // When no fields arrive and no obj is passed in, the instance is created here, so an empty
        // message returns a default SimplePcData rather than null.
        if((object)obj == null)
        {
            ProtoReader.NoteObject((obj = new SytaVia.SimplePcData()), reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes FriendData's own two fields. The exact-type check sends any subclass to
    /// ThrowUnexpectedSubtype rather than writing it with only these fields.
    /// </summary>
    static void Write(SytaVia.FriendData obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(SytaVia.FriendData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.FriendData), obj.GetType());
        }
        // DateTime fields carry no default check. Fields 1 and 2 are always present, even for the
        // default DateTime, unlike the integer fields elsewhere, which are skipped when zero.
        DateTime lastEnteredStageTime = obj.LastEnteredStageTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(lastEnteredStageTime, writer);
        DateTime lastUpdateFriendShipPointTime = obj.LastUpdateFriendShipPointTime;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(lastUpdateFriendShipPointTime, writer);
    }
    /// <summary>
    /// Reads FriendData's fields 1 and 2 from the current sub-item. When called for field 515, obj
    /// is the merged instance, so the base values it already holds are kept.
    /// </summary>
    static SytaVia.FriendData Read(SytaVia.FriendData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.FriendData()), reader);
                    }
                    // LastEnteredStageTime and LastUpdateFriendShipPointTime (case 2) are both
                    // read with BclHelpers, matching the WriteDateTime calls above.
                    var lastEnteredStageTime = BclHelpers.ReadDateTime(reader);
                    obj.LastEnteredStageTime = lastEnteredStageTime;
                    break;
                case 2:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.FriendData()), reader);
                    }
                    var lastUpdateFriendShipPointTime = BclHelpers.ReadDateTime(reader);
                    obj.LastUpdateFriendShipPointTime = lastUpdateFriendShipPointTime;
                    break;
                default:
                    if((object)obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.FriendData()), reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty sub-message still produces a FriendData here, so the caller's obj = friend
        // never becomes null.
        if((object)obj == null)
        {
            ProtoReader.NoteObject((obj = new SytaVia.FriendData()), reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a DeleteFriendData: EndCoolTime always, and PcId only when it is non-zero. Example:
    /// with PcId 0, only field 1 is emitted, and the reader below leaves PcId at the new instance's
    /// initial value.
    /// </summary>
    static void Write(SytaVia.DeleteFriendData obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(SytaVia.DeleteFriendData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.DeleteFriendData), obj.GetType());
        }
        DateTime endCoolTime = obj.EndCoolTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(endCoolTime, writer);
        long pcId = obj.PcId;
        if(pcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
    }
    /// <summary>
    /// Mirrors the Write above: field 1 is EndCoolTime and field 2 is PcId. Renumbering one side
    /// needs the same change on the other.
    /// </summary>
    static SytaVia.DeleteFriendData Read(SytaVia.DeleteFriendData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.DeleteFriendData()), reader);
                    }
                    var endCoolTime = BclHelpers.ReadDateTime(reader);
                    obj.EndCoolTime = endCoolTime;
                    break;
                case 2:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.DeleteFriendData()), reader);
                    }
                    // PcId is read as a 64-bit varint, matching the WriteInt64 in the Write
                    // overload.
                    var pcId = reader.ReadInt64();
                    obj.PcId = pcId;
                    break;
                default:
                    if((object)obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.DeleteFriendData()), reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if((object)obj == null)
        {
            ProtoReader.NoteObject((obj = new SytaVia.DeleteFriendData()), reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a MailData in field order 1 to 20. Numeric, enum and bool fields are skipped when
    /// zero or false, and strings and RewardObj when null. The three DateTime fields (3, 8 and 12)
    /// are always written.
    /// </summary>
    static void Write(SytaVia.MailData obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(SytaVia.MailData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.MailData), obj.GetType());
        }
        // The enum is widened to Int32 on the wire. The reader narrows Category back through a
        // checked byte cast, so only values 0 to 255 read back without an exception.
        var category = (Int32)obj.Category;
        if(category != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(category, writer);
        }
        string content = obj.Content;
        if(content != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(content, writer);
        }
        DateTime expireTime = obj.ExpireTime;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        BclHelpers.WriteDateTime(expireTime, writer);
        // ItemAmount is an Int16 written as a varint, and the reader uses ReadInt16 to match.
        Int16 itemAmount = obj.ItemAmount;
        if(itemAmount != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt16(itemAmount, writer);
        }
        Int32 itemTableId = obj.ItemTableId;
        if(itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemTableId, writer);
        }
        Int64 mailId = obj.MailId;
        if(mailId != 0L)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt64(mailId, writer);
        }
        // Bools are written only when true. A missing field 7 reads back as the instance's initial
        // value.
        Boolean mailRead = obj.MailRead;
        if(mailRead)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(mailRead, writer);
        }
        DateTime openableTime = obj.OpenableTime;
        ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
        BclHelpers.WriteDateTime(openableTime, writer);
        // Purpose is written as Int32 but read back through a checked Int16 cast, so values
        // outside -32768 to 32767 fail on reading.
        var purpose = (Int32)obj.Purpose;
        if(purpose != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(purpose, writer);
        }
        Int64 receiverPcId = obj.ReceiverPcId;
        if(receiverPcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt64(receiverPcId, writer);
        }
        // RewardObj is nested as its own sub-message. The token from StartSubItem must reach
        // EndSubItem after the RewardObject overload returns, so the nested message is closed
        // before field 12 is written.
        SytaVia.RewardObject rewardObj = obj.RewardObj;
        if(rewardObj != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rewardObj, writer);
            Write(rewardObj, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        DateTime sendTime = obj.SendTime;
        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
        BclHelpers.WriteDateTime(sendTime, writer);
        // Sender fields 13 to 19 follow the same rule: each is omitted when zero or null.
        var senderFaction = (Int32)obj.SenderFaction;
        if(senderFaction != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(senderFaction, writer);
        }
        Int32 senderFrameId = obj.SenderFrameId;
        if(senderFrameId != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(senderFrameId, writer);
        }
        var senderGender = (Int32)obj.SenderGender;
        if(senderGender != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(senderGender, writer);
        }
        string senderName = obj.SenderName;
        if(senderName != null)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
            ProtoWriter.WriteString(senderName, writer);
        }
        Int64 senderPcId = obj.SenderPcId;
        if(senderPcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt64(senderPcId, writer);
        }
        Int32 senderProfileId = obj.SenderProfileId;
        if(senderProfileId != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(senderProfileId, writer);
        }
        Int16 senderVipLevel = obj.SenderVipLevel;
        if(senderVipLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt16(senderVipLevel, writer);
        }
        // Field 20 is the last one, written only when UserCommon is true.
        Boolean userCommon = obj.UserCommon;
        if(userCommon)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(userCommon, writer);
        }
    }
    /// <summary>
    /// Reads a MailData whose fields 1 to 20 mirror the Write above. Each field number must keep
    /// the same type on both sides.
    /// </summary>
    static SytaVia.MailData Read(SytaVia.MailData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    // checked makes an out-of-range value fail. For field 1, a value of 300 throws
                    // OverflowException instead of wrapping to 44, while 5 becomes MailTabCategory
                    // 5.
                    SytaVia.MailTabCategory category = (SytaVia.MailTabCategory)checked((Byte)reader.ReadInt32());
                    obj.Category = category;
                    break;
                case 2:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    // A null result leaves the existing Content untouched. SenderName in case 16
                    // is handled the same way.
                    string content = reader.ReadString();
                    if(content != null)
                    {
                        obj.Content = content;
                    }
                    break;
                case 3:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    DateTime expireTime = BclHelpers.ReadDateTime(reader);
                    obj.ExpireTime = expireTime;
                    break;
                case 4:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    Int16 itemAmount = reader.ReadInt16();
                    obj.ItemAmount = itemAmount;
                    break;
                case 5:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    int itemTableId = reader.ReadInt32();
                    obj.ItemTableId = itemTableId;
                    break;
                case 6:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    long mailId = reader.ReadInt64();
                    obj.MailId = mailId;
                    break;
                case 7:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    Boolean mailRead = reader.ReadBoolean();
                    obj.MailRead = mailRead;
                    break;
                case 8:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    DateTime openableTime = BclHelpers.ReadDateTime(reader);
                    obj.OpenableTime = openableTime;
                    break;
                case 9:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    // The same guard with Int16: 40000 exceeds 32767 and throws, while 12 is
                    // accepted.
                    SytaVia.MailPurpose purpose = (SytaVia.MailPurpose)checked((Int16)reader.ReadInt32());
                    obj.Purpose = purpose;
                    break;
                case 10:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    long receiverPcId = reader.ReadInt64();
                    obj.ReceiverPcId = receiverPcId;
                    break;
                case 11:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    // The current RewardObj, which may be null, is handed to the RewardObject
                    // reader so it can fill that instance. The property is set only when the
                    // reader returns an object.
                    SytaVia.RewardObject existingReward = obj.RewardObj;
                    // The nested read is bracketed by StartSubItem and EndSubItem so it stops at
                    // the end of field 11's payload.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    SytaVia.RewardObject readReward = Read(existingReward, reader);
                    ProtoReader.EndSubItem(token, reader);
                    SytaVia.RewardObject rewardObj = readReward;
                    if(rewardObj != null)
                    {
                        obj.RewardObj = rewardObj;
                    }
                    break;
                case 12:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    DateTime sendTime = BclHelpers.ReadDateTime(reader);
                    obj.SendTime = sendTime;
                    break;
                case 13:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    // Faction and Gender (case 15) use plain unchecked enum casts, unlike the
                    // checked casts for Category and Purpose.
                    var senderFaction = (SytaVia.Faction)reader.ReadInt32();
                    obj.SenderFaction = senderFaction;
                    break;
                case 14:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    int senderFrameId = reader.ReadInt32();
                    obj.SenderFrameId = senderFrameId;
                    break;
                case 15:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    var senderGender = (SytaVia.Gender)reader.ReadInt32();
                    obj.SenderGender = senderGender;
                    break;
                case 16:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    string senderName = reader.ReadString();
                    if(senderName != null)
                    {
                        obj.SenderName = senderName;
                    }
                    break;
                case 17:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    long senderPcId = reader.ReadInt64();
                    obj.SenderPcId = senderPcId;
                    break;
                case 18:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    int senderProfileId = reader.ReadInt32();
                    obj.SenderProfileId = senderProfileId;
                    break;
                case 19:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    Int16 senderVipLevel = reader.ReadInt16();
                    obj.SenderVipLevel = senderVipLevel;
                    break;
                case 20:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    Boolean userCommon = reader.ReadBoolean();
                    obj.UserCommon = userCommon;
                    break;
                default:
                    // An unrecognised field still creates the MailData and is then skipped.
                    if((object)obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message returns a new MailData rather than null.
        if((object)obj == null)
        {
            ProtoReader.NoteObject((obj = new SytaVia.MailData()), reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a MailInfo: LastSendMailTime always, and TodaySendMailCount only when it is non-zero.
    /// </summary>
    static void Write(SytaVia.MailInfo obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(SytaVia.MailInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.MailInfo), obj.GetType());
        }
        DateTime lastSendMailTime = obj.LastSendMailTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(lastSendMailTime, writer);
        Int32 todaySendMailCount = obj.TodaySendMailCount;
        if(todaySendMailCount != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(todaySendMailCount, writer);
        }
    }
    /// <summary>
    /// Mirrors MailInfo's Write. A message carrying only field 1 leaves TodaySendMailCount at its
    /// initial value, as after a zero count was written.
    /// </summary>
    static SytaVia.MailInfo Read(SytaVia.MailInfo obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailInfo()), reader);
                    }
                    DateTime lastSendMailTime = BclHelpers.ReadDateTime(reader);
                    obj.LastSendMailTime = lastSendMailTime;
                    break;
                case 2:
                    if(obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailInfo()), reader);
                    }
                    int todaySendMailCount = reader.ReadInt32();
                    obj.TodaySendMailCount = todaySendMailCount;
                    break;
                default:
                    if((object)obj == null)
                    {
                        ProtoReader.NoteObject((obj = new SytaVia.MailInfo()), reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // With no fields and no obj passed in, a default MailInfo is returned.
        if((object)obj == null)
        {
            ProtoReader.NoteObject((obj = new SytaVia.MailInfo()), reader);
        }
        return obj;
    }
}
#pragma warning restore CS1591, CS0612, CS3021
