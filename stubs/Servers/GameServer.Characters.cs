// Stand-in for the game's game server: the hand-written answers of the characters' growth and
// profile, which change the account where the generic rule can't (a skill raised at the design
// tables' cost or to the all-levels item's level, a class promoted at its grade-up cost, the
// profile picture and frame kept in the character's data, a new name kept as the account's for a
// rename ticket), and of their worn items (all taken off, a list put on and taken off).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a character growth or profile request, the account changed; null for any
        /// other request.
        /// </summary>
        List<PacketBase> CharacterAnswers(Account account, PacketBase packet)
        {
            if (packet is CGDevelopSkillLevelReqPacket)
                return DevelopSkillLevel(account, (CGDevelopSkillLevelReqPacket)packet);
            if (packet is CGDetermineSkillLevelReqPacket)
                return DetermineSkillLevel(account, (CGDetermineSkillLevelReqPacket)packet);
            if (packet is CGPromotionPcClassReqPacket)
                return PromotePcClass(account, (CGPromotionPcClassReqPacket)packet);
            if (packet is CGUpdateVIPProfileReqPacket)
                return new List<PacketBase> { UpdateProfile(account, (CGUpdateVIPProfileReqPacket)packet) };
            if (packet is CGUseItemReqPacket)
                return UseItem(account, (CGUseItemReqPacket)packet);
            if (packet is CGUnequipItemAllReqPacket)
                return new List<PacketBase> { UnequipItemAll(account, (CGUnequipItemAllReqPacket)packet) };
            if (packet is CGEquipItemListReqPacket)
                return EquipItemList(account, (CGEquipItemListReqPacket)packet);
            return null;
        }

        /// <summary>
        /// A skill of the character's class raised to the level the request names, at its cost in
        /// the design tables (SpendSkillLevels); NOT_ENOUGH_ITEM (nothing spent) when the account
        /// holds less.
        /// </summary>
        List<PacketBase> DevelopSkillLevel(Account account, CGDevelopSkillLevelReqPacket request)
        {
            var pc = account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId);
            var skill = pc.SkillDataList.FirstOrDefault(k => k.SkillId == request.SkillId);
            if (skill == null)
                pc.SkillDataList.Add(skill = new BaseSkillData { SkillId = request.SkillId });
            var answer = new GCPcDevelopSkillLevelAnsPacket { ClassDbId = pc.Id, SkillId = skill.SkillId, SkillLevel = skill.SkillLevel };
            int stone;
            if (!SpendSkillLevels(account, skill, request.TargetLevel, out stone))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            skill.SkillLevel = request.TargetLevel;
            answer.SkillLevel = skill.SkillLevel;
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Skill_Develop, stone, Gold()), answer };
        }

        /// <summary>
        /// A skill of the character's class raised by the all-levels item the request names (an item
        /// of category SKILL_LEVEL_UP_ALL, one used up) to the item's POINT or its grade's
        /// PC_Class_Grade MAX_SKILL_LEVEL, the lower, as a hero's is (NpcDetermineSkillLevel);
        /// ENOUGH_SKILL_LEVEL_UP where the skill is there already, NOT_ENOUGH_ITEM where the account
        /// holds no such item.
        /// </summary>
        List<PacketBase> DetermineSkillLevel(Account account, CGDetermineSkillLevelReqPacket request)
        {
            var pc = account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId);
            var skill = pc.SkillDataList.FirstOrDefault(k => k.SkillId == request.SkillId);
            if (skill == null)
                pc.SkillDataList.Add(skill = new BaseSkillData { SkillId = request.SkillId });
            var answer = new GCDetermineSkillLevelAnsPacket { ClassDbId = pc.Id, SkillId = skill.SkillId, SkillLevel = skill.SkillLevel, ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var item = DesignTables.Rows("Item").FirstOrDefault(r => (int)r["ID"] == request.DetermineItemId && (string)r["CATEGORY"] == "SKILL_LEVEL_UP_ALL");
            if (item == null)
                return new List<PacketBase> { answer };
            int level = System.Math.Min((int)item["POINT"], DesignTables.Int("PC_Class_Grade", "GRADE", (int)pc.Grade, "MAX_SKILL_LEVEL"));
            if (skill.SkillLevel >= level)
                answer.ErrorCode = ContentsErrorCode.ENOUGH_SKILL_LEVEL_UP;
            else if (account.Spend(request.DetermineItemId, 1))
            {
                answer.SkillLevel = skill.SkillLevel = (byte)level;
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Skill_DetermineLevel, request.DetermineItemId), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A skill's levels from its own up to the target paid at its cost in the design tables (Skill
        /// SKILL_LEVEL_UP_COST: the Skill_Level_Up_Cost row, whose COST_LV and RUBIT_LV of each level
        /// passed are spent in its COST_ITEM, the stone, and in gold); false (nothing spent) when the
        /// account holds less.
        /// </summary>
        bool SpendSkillLevels(Account account, BaseSkillData skill, int targetLevel, out int stone)
        {
            var cost = DesignTables.Rows("Skill_Level_Up_Cost").FirstOrDefault(r => r["NAME"].Equals(DesignTables.Rows("Skill").First(r2 => (int)r2["ID"] == skill.SkillId)["SKILL_LEVEL_UP_COST"]));
            int stones = 0, gold = 0;
            for (int level = skill.SkillLevel; cost != null && level < targetLevel; level++)
            {
                stones += (int)cost["COST_LV" + level];
                gold += (int)cost["RUBIT_LV" + level];
            }
            stone = cost != null ? ItemId((string)cost["COST_ITEM"]) : 0;
            return SpendBoth(account, stone, stones, Gold(), gold);
        }

        /// <summary>
        /// The character's class promoted a grade, at its cost in the design tables (the
        /// PC_Class_Grade_Up row of the class's CLASS_TYPE: GRADE_UP_STONE_COUNT_G of its grade in
        /// GRADE_UP_STONE_G, GRADE_UP_COST_G in gold); NOT_ENOUGH_ITEM (nothing spent) when the
        /// account holds less.
        /// </summary>
        List<PacketBase> PromotePcClass(Account account, CGPromotionPcClassReqPacket request)
        {
            var pc = account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId);
            var answer = new GCPromotionPcClassAnsPacket { PcClassData = pc };
            var classType = DesignTables.Rows("PC_Class").First(r => (int)r["ID"] == pc.ClassId)["CLASS_TYPE"];
            var cost = DesignTables.Rows("PC_Class_Grade_Up").First(r => r["CLASS_TYPE"].Equals(classType));
            int stone = ItemId((string)cost["GRADE_UP_STONE_G" + pc.Grade]);
            int stones = (int)cost["GRADE_UP_STONE_COUNT_G" + pc.Grade];
            int gold = (int)cost["GRADE_UP_COST_G" + pc.Grade];
            if (!SpendBoth(account, stone, stones, Gold(), gold))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            pc.Grade++;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.PcClass_Promotion, stone, Gold()), answer };
        }

        /// <summary>Gold's table id: the first item of category RUBIT.</summary>
        int Gold()
        {
            return DesignTables.Rows("Item").Where(r => (string)r["CATEGORY"] == "RUBIT").Select(r => (int)r["ID"]).First();
        }

        /// <summary>Spends two amounts of assets, both or (when the account holds less of either) none.</summary>
        static bool SpendBoth(Account account, int first, int firstAmount, int second, int secondAmount)
        {
            int haveFirst, haveSecond;
            account.PlayerAssetMap.TryGetValue(first, out haveFirst);
            account.PlayerAssetMap.TryGetValue(second, out haveSecond);
            if (haveFirst < firstAmount || haveSecond < secondAmount)
                return false;
            account.Spend(first, firstAmount);
            account.Spend(second, secondAmount);
            return true;
        }

        /// <summary>
        /// An item's use: the rename (an item of category CHANGE_NAME, which the request names by
        /// its table id) uses up a rename ticket (the first item of category USEITEM the account
        /// holds, which the item info page opens the name change page with), gives the character
        /// the name in Arg0, kept as the account's, and answers it with the town's name (Result0,
        /// Result1); any other item, or no ticket held, NOT_ENOUGH_ITEM.
        /// </summary>
        List<PacketBase> UseItem(Account account, CGUseItemReqPacket request)
        {
            var answer = new GCUseItemAnsPacket { ItemId = request.ItemId, ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var item = DesignTables.Rows("Item").FirstOrDefault(r => (int)r["ID"] == request.ItemId);
            int ticket = DesignTables.Rows("Item").Where(r => (string)r["CATEGORY"] == "USEITEM").Select(r => (int)r["ID"]).FirstOrDefault(id => account.PlayerAssetMap.ContainsKey(id) && account.PlayerAssetMap[id] > 0);
            if (item == null || (string)item["CATEGORY"] != "CHANGE_NAME" || string.IsNullOrEmpty(request.Arg0) || !account.Spend(ticket, 1))
                return new List<PacketBase> { answer };
            account.Name = request.Arg0;
            account.UserData.PcData.Name = request.Arg0;
            answer.Result0 = account.Name;
            answer.Result1 = account.UserData.BasicInfo.TownName;
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_Use, ticket), answer };
        }

        /// <summary>
        /// Every item that the owner the request names wears, back in the bag (the client moves
        /// them itself when the answer, which names the owner, comes).
        /// </summary>
        PacketBase UnequipItemAll(Account account, CGUnequipItemAllReqPacket request)
        {
            foreach (var item in account.EquipItemList.Where(i => i.EquipOwner == request.EquipOwner && i.OwnerType == (byte)request.EquipType))
                Unequip(item);
            return Packets.Answer(typeof(GCUnequipItemAllAnsPacket), account, request);
        }

        /// <summary>
        /// The items of UnEquipList back in the bag, then those of EquipList worn by the owner that
        /// the request names, each in its slot, each synced to the client; NOT_ENOUGH_ITEM at the
        /// first item the account doesn't hold (its list's error code and index; nothing changed).
        /// </summary>
        List<PacketBase> EquipItemList(Account account, CGEquipItemListReqPacket request)
        {
            var answer = (GCEquipItemListAnsPacket)Packets.Answer(typeof(GCEquipItemListAnsPacket), account, request);
            var off = request.UnEquipList ?? new List<KeyValuePair<long, byte>>();
            var on = request.EquipList ?? new List<KeyValuePair<long, byte>>();
            int missingOff = off.FindIndex(p => account.EquipItemList.All(i => i.ItemId != p.Key));
            int missingOn = on.FindIndex(p => account.EquipItemList.All(i => i.ItemId != p.Key));
            if (missingOff >= 0 || missingOn >= 0)
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                if (missingOff >= 0)
                {
                    answer.UnEquipErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                    answer.UnEquipErrorIndex = answer.ErrorIndex = missingOff;
                }
                else
                {
                    answer.EquipErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                    answer.EquipErrorIndex = answer.ErrorIndex = missingOn;
                }
                return new List<PacketBase> { answer };
            }
            var results = new List<PacketBase>();
            foreach (var pair in off)
            {
                var item = account.EquipItemList.First(i => i.ItemId == pair.Key);
                Unequip(item);
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item });
            }
            foreach (var pair in on)
            {
                var item = account.EquipItemList.First(i => i.ItemId == pair.Key);
                Wear(account, item, request.EquipOwner, request.Type, pair.Value, results);
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item });
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// An item worn by an owner (a character or, for the type NPC, a hero) in a slot; what the
        /// owner wore there taken off, back in the bag (its sync notice added to the results).
        /// </summary>
        static void Wear(Account account, EquipItem item, long owner, EquipOwnerType type, byte slot, List<PacketBase> results)
        {
            foreach (var worn in account.EquipItemList.Where(i => i != item && i.EquipOwner == owner && i.OwnerType == (byte)type && i.EquipSlot == slot).ToList())
            {
                Unequip(worn);
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = worn });
            }
            item.EquipSlot = slot;
            item.EquipOwner = owner;
            item.OwnerType = (byte)type;
            item.InvenType = (byte)(type == EquipOwnerType.NPC ? ItemInventoryType.NPC_EQUIPED : ItemInventoryType.PC_EQUIPED);
        }

        /// <summary>An item taken off, back in the bag.</summary>
        static void Unequip(EquipItem item)
        {
            item.EquipOwner = 0;
            item.OwnerType = (byte)EquipOwnerType.NONE;
            item.EquipSlot = 0;
            item.InvenType = (byte)ItemInventoryType.INVENTORY;
        }

        /// <summary>
        /// The character's profile picture and frame: the ones the request names, kept in its data
        /// (which the login answer carries).
        /// </summary>
        PacketBase UpdateProfile(Account account, CGUpdateVIPProfileReqPacket request)
        {
            var pc = account.UserData.PcData;
            pc.ProfileId = request.VIPProfileId;
            pc.FrameId = request.VIPFrameId;
            return new GCUpdateVIPProfileAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, VIPProfileId = pc.ProfileId, VIPFrameId = pc.FrameId };
        }
    }
}
