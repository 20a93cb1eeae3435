/*
 * Each test builds a packet of one session's packet family, pushes it through that session's
 * serializer with RoundTrip and compares the copy with AssertSame. AssertSame walks the two object
 * graphs side by side and carries a path string, such as
 * "CGFinishStageReqPacket.BattleVerifyInfo.KillList[0]", so a failure names the field that
 * differs. Friend supplies a filled-in FriendData wherever a packet needs a derived SimplePcData.
 * The last test cuts bytes off a serialized packet and expects the read to throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using ProtoBuf.Meta;
using SytaVia;
using Xunit;

// Each session's serializer, as the client's sessions call it (M2Network/Session.cs and the session
// controllers): Serialize(stream, packet), then Deserialize(stream, null, typeof(PacketBase)) gives
// back a packet of the same type with the same values, nested lists and sub-objects included.
public class SerializerTests
{
    static PacketBase RoundTrip(TypeModel model, PacketBase packet)
    {
        var stream = new MemoryStream();
        model.Serialize(stream, packet);
        // Rewinds the stream so Deserialize reads from where Serialize started writing.
        stream.Position = 0;
        // Only the base type PacketBase is given, so the concrete packet type has to come from the
        // serialized data itself; AssertSame's type check then shows whether it did.
        return (PacketBase)model.Deserialize(stream, null, typeof(PacketBase));
    }

    static void AssertRoundTrip(TypeModel model, PacketBase packet)
    {
        AssertSame(packet, RoundTrip(model, packet), packet.GetType().Name);
    }

    // Compares the public fields, through lists, dictionaries and nested objects.
    static void AssertSame(object expected, object actual, string path)
    {
        if (expected == null || actual == null)
        {
            // Passes when both are null and fails when only one is.
            Assert.True(expected == actual, path + " is null on one side only");
            return;
        }
        // The runtime types must match exactly, so an item that comes back as its base class fails
        // here with both type names in the message.
        Assert.True(expected.GetType() == actual.GetType(), path + ": " + actual.GetType().Name + " instead of " + expected.GetType().Name);
        Type type = expected.GetType();
        // This branch must come before the IEnumerable one: a string is IEnumerable and would
        // otherwise be compared character by character.
        if (type.IsPrimitive || type.IsEnum || expected is string || expected is DateTime)
        {
            Assert.True(expected.Equals(actual), path + ": " + actual + " instead of " + expected);
        }
        else if (expected is IDictionary dictionary)
        {
            // Entries are matched by key, not by position, so dictionary order does not matter; a
            // key missing from the copy gives null there and fails as null on one side only.
            var other = (IDictionary)actual;
            Assert.True(dictionary.Count == other.Count, path + ": count");
            foreach (DictionaryEntry entry in dictionary)
                AssertSame(entry.Value, other[entry.Key], path + "[" + entry.Key + "]");
        }
        else if (expected is IEnumerable list)
        {
            // Lists are compared item by item in order, after checking that the counts are equal.
            List<object> a = list.Cast<object>().ToList(), b = ((IEnumerable)actual).Cast<object>().ToList();
            Assert.True(a.Count == b.Count, path + ": count");
            for (int i = 0; i < a.Count; i++)
                AssertSame(a[i], b[i], path + "[" + i + "]");
        }
        else
        {
            // Only public instance fields are compared; properties and non-public members are not
            // visited.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                AssertSame(field.GetValue(expected), field.GetValue(actual), path + "." + field.Name);
        }
    }

    /// <summary>
    /// Sets the FriendData fields along with the base fields, and uses DateTimes with non-zero time
    /// parts so that Equals checks them down to the second.
    /// </summary>
    static FriendData Friend(long id, string name) => new FriendData
    {
        Id = id, Name = name, Faction = Faction.DEMONIC, RepresentClassLevel = 30, Gender = Gender.FEMALE,
        LastLoginTime = new DateTime(2020, 5, 6, 7, 8, 9), LastEnteredStageTime = new DateTime(2020, 5, 1),
    };

    [Fact]
    public void GameSessionPacketsComeBackWhole()
    {
        var model = new CGPacketSerializer();
        // 900000000000 is above int.MaxValue (2147483647), so this id only comes back equal if the
        // full 64-bit value is carried.
        AssertRoundTrip(model, new CGFinishStageReqPacket
        {
            FootPrint = 77, FinishReason = StageFinishReason.CLEAR, ClearLevel = 3, BreakInEnemyIdList = new List<long> { 5, 900000000000 },
            BattleVerifyInfo = new BattleVerifyInfo
            {
                PlayTimetick = 1200,
                KillList = new List<StageObjectKey> { new StageObjectKey(StageObjectKind.NPC, 12, 3001) },
                BattleVerifyUseSkillInfosList = new List<BattleVerifyUseSkillInfos>
                {
                    new BattleVerifyUseSkillInfos { StageObjectKey = new StageObjectKey(StageObjectKind.PC, 1), BattleVerifyUseSkillInfoList = new List<BattleVerifyUseSkillInfo> { new BattleVerifyUseSkillInfo { SkillId = 3, UsedCount = 2 } } },
                },
            },
        });
        // A list of a base class keeps each item's subtype.
        AssertRoundTrip(model, new GCFriendRecommendListAnsPacket
        {
            ErrorCode = ContentsErrorCode.ALREADY_DELETE_FRIEND,
            RecommendList = new List<SimplePcData> { Friend(1, "ann"), new SimplePcData { Id = 2, Name = "bo", GuildName = "g" } },
        });
    }

    [Fact]
    public void LobbySessionPacketsComeBackWhole()
    {
        var model = new CLPacketSerializer();
        // The dictionary's enum keys must come back as the same enum values for the lookup in
        // AssertSame to find them.
        AssertRoundTrip(model, new CLSelectPcReqPacket
        {
            PcId = 42, VendorType = "v", VipLevel = 2,
            SDKMap = new Dictionary<SDKType, string> { { SDKType.CHANNEL_DATA, "store" }, { SDKType.ILOVEGAME_ID, "id" } },
        });
        AssertRoundTrip(model, new LCSelectPcAnsPacket
        {
            Uuid = "u-1", WaitPoolRank = 3,
            DeleteUserList = new List<DeleteUserInfo> { new DeleteUserInfo { UserId = 8, Name = "x", GroupName = "s1" }, new DeleteUserInfo { UserId = 9 } },
        });
    }

    [Fact]
    public void ChatSessionPacketsComeBackWhole()
    {
        var model = new CFPacketSerializer();
        AssertRoundTrip(model, new CFSendMessageReqPacket
        {
            Type = ChattingType.WHISPER, ChatType = ChatChannelType.GUILD, Message = "hello", Level = 12,
            BroadCastObject = new BroadCastVoice { Type = BroadCastObjectType.VOICE, url = "file", RecordTime = 4 },
        });
        // The BroadCastObject here is the base class itself, while the request above carries a
        // BroadCastVoice in the same kind of field; together they cover both the base type and a
        // subtype.
        AssertRoundTrip(model, new FCSendMessageArrayNotifyPacket
        {
            ChatUserInfo = new ChatInfo
            {
                Sender = "ann", SenderPcId = 5, Message = "hi", ChatType = ChatChannelType.PARTY, LastChatUtcTime = new DateTime(2021, 2, 3),
                BroadCastObject = new BroadCastObject { Type = BroadCastObjectType.PROUD_RANK },
            },
        });
    }

    [Fact]
    public void BattleSessionPacketsComeBackWhole()
    {
        var model = new CBPacketSerializer();
        AssertRoundTrip(model, new CBComboAttackReqPacket
        {
            AttackerKey = 2, SyncId = 10, ElpasedTime = 250,
            AttackTargetInfoList = new List<AttackTargetInfo> { new AttackTargetInfo { TargetKey = 4, FirstActivation = true }, new AttackTargetInfo { TargetKey = 6 } },
        });
        // Fields left unset, such as the second target's FirstActivation, must come back at their
        // default values too.
        AssertRoundTrip(model, new BCAttackResultPacket
        {
            AttackerKey = 2, SkillId = 1001, DamagePercent = 150,
            ComboAttackResultList = new List<ComboAttackResult> { new ComboAttackResult { TargetKey = 4, TargetHp = 321, FirstActivation = true } },
        });
    }

    [Fact]
    public void ATruncatedPacketIsRefused()
    {
        var model = new CGPacketSerializer();
        var stream = new MemoryStream();
        model.Serialize(stream, new GCFriendRecommendListAnsPacket { RecommendList = new List<SimplePcData> { Friend(1, "ann") } });
        byte[] bytes = stream.ToArray();
        // This stream exposes all but the last four bytes, so the reader reaches the end while
        // still inside the recommend list's item and has to throw EndOfStreamException instead of
        // returning a partial packet.
        Assert.Throws<EndOfStreamException>(() => model.Deserialize(new MemoryStream(bytes, 0, bytes.Length - 4), null, typeof(PacketBase)));
    }
}
