// Stand-in for the game's game server: the hand-written answers of the heroes' sale and retirement,
// which take the heroes the request names (of the bag and the storage) out of the account (and its
// deck) and give their grade's NPC_Grade_Current price or retire items, and of the stored heroes'
// move to the roster.
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The answers of a hero sale, retirement or move out of the storage, the account changed; null for any other request.</summary>
        List<PacketBase> HeroAnswers(Account account, PacketBase packet)
        {
            if (packet is CGSellNpcReqPacket)
                return SellNpcs(account, (CGSellNpcReqPacket)packet);
            if (packet is CGRetireNpcReqPacket)
                return RetireNpcs(account, (CGRetireNpcReqPacket)packet);
            if (packet is CGMoveNpcStorageToInvenReqPacket)
            {
                var results = new List<PacketBase>();
                var answer = new GCMoveNpcStorageToInvenAnsPacket();
                answer.ErrorCode = MoveStoredNpcs(account, new HashSet<long> { ((CGMoveNpcStorageToInvenReqPacket)packet).NpcStorageId }, results);
                answer.NpcId = results.OfType<GCUpdateNpcAnsPacket>().Select(n => n.NpcClassData.Id).FirstOrDefault();
                results.Add(answer);
                return results;
            }
            if (packet is CGManyMoveNpcStorageToInvenReqPacket)
            {
                var results = new List<PacketBase>();
                results.Add(new GCManyMoveNpcStorageToInvenAnsPacket { ErrorCode = MoveStoredNpcs(account, ((CGManyMoveNpcStorageToInvenReqPacket)packet).NpcIdListInStorage, results) });
                return results;
            }
            return null;
        }

        /// <summary>
        /// The account's stored heroes of the ids moved into the roster: out of the storage, each a
        /// level 1 hero of its class at the NPC_Class row's GRADE under the first free id from 8040
        /// (as a soul stone's hero), their notices added to the results; NPC_FULL (nothing moved)
        /// where the roster would hold more than its size (SharedConfig NPC_INVENTORY_DEFAULT and
        /// the account's extension), INVALID_NPC_ID where the ids name none of them.
        /// </summary>
        static ContentsErrorCode MoveStoredNpcs(Account account, HashSet<long> storedIds, List<PacketBase> results)
        {
            var stored = account.NpcStorageDataItemList.Where(n => storedIds != null && storedIds.Contains(n.Id)).ToList();
            if (stored.Count == 0)
                return ContentsErrorCode.INVALID_NPC_ID;
            if (account.NpcClassDataList.Count + stored.Count > DesignTables.Int("SharedConfig", "NAME", "NPC_INVENTORY_DEFAULT", "INTVALUE") + account.UserData.BasicInfo.NpcInvenExtendSize)
                return ContentsErrorCode.NPC_FULL;
            account.NpcStorageDataItemList.RemoveAll(stored.Contains);
            results.Add(new GCDeleteNpcStorageAnsPacket { DeleteNpcStorageIdList = stored.Select(n => n.Id).ToList() });
            foreach (var npc in stored)
            {
                var hero = new NpcClassData { Id = Enumerable.Range(8040, 100).First(id => account.NpcClassDataList.All(n => n.Id != id)), ClassId = npc.ClassId, Grade = (byte)DesignTables.Int("NPC_Class", "ID", npc.ClassId, "GRADE"), Level = 1, SkillDataList = new List<BaseSkillData>() };
                account.NpcClassDataList.Add(hero);
                results.Add(new GCUpdateNpcAnsPacket { NpcClassData = hero });
            }
            return ContentsErrorCode.SUCCESS;
        }

        /// <summary>
        /// The account's heroes that the request names sold, of the bag and of the storage: gone,
        /// for the SELL_PRICE of their grades in gold (the client keeps RUBIT; the pages show the
        /// price as their first item of category Gold, COIN_NPC or GOODS); INVALID_NPC_ID (nothing
        /// sold) when it names none of them.
        /// </summary>
        List<PacketBase> SellNpcs(Account account, CGSellNpcReqPacket request)
        {
            var results = new List<PacketBase>();
            var grades = TakeNpcs(account, request.NpcIdListInInven, request.NpcIdListInStorage, results);
            if (grades.Count == 0)
                return new List<PacketBase> { new GCSellNpcAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID } };
            int price = grades.Sum(g => DesignTables.Int("NPC_Grade_Current", "GRADE", g, "SELL_PRICE"));
            int gold = Gold(), have;
            account.PlayerAssetMap.TryGetValue(gold, out have);
            account.PlayerAssetMap[gold] = have + price;
            results.Insert(0, AssetNotice(account, AssetUpdateReason.Npc_Sell, gold));
            results.Add(new GCSellNpcAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, SellPrice = price });
            return results;
        }

        /// <summary>
        /// The account's heroes that the request names retired, of the bag and of the storage:
        /// gone, for the RETIRE_ITEM_01 and RETIRE_ITEM_02 of their grades (RETIRE_ITEM_NUM_01,
        /// _02 each); INVALID_NPC_ID (nothing retired) when it names none of them.
        /// </summary>
        List<PacketBase> RetireNpcs(Account account, CGRetireNpcReqPacket request)
        {
            var results = new List<PacketBase>();
            var grades = TakeNpcs(account, request.NpcIdListInInven, request.NpcIdListInStorage, results);
            var answer = new GCRetireNpcAnsPacket { ErrorCode = grades.Count == 0 ? ContentsErrorCode.INVALID_NPC_ID : ContentsErrorCode.SUCCESS };
            foreach (var row in grades.Select(g => DesignTables.Row("NPC_Grade_Current", "GRADE", g)).Where(r => r != null))
                for (int i = 1; i <= 2; i++)
                {
                    int count = (int)row["RETIRE_ITEM_NUM_0" + i], have;
                    if (count == 0)
                        continue;
                    int item = Give(account, (string)row["RETIRE_ITEM_0" + i], count);
                    answer.RetireItemMap.TryGetValue(item, out have);
                    answer.RetireItemMap[item] = have + count;
                }
            if (grades.Count == 0)
                return new List<PacketBase> { answer };
            results.Insert(0, AssetNotice(account, AssetUpdateReason.Npc_Retire, answer.RetireItemMap.Keys.ToArray()));
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// The account's heroes of the ids (of the bag) and of the stored ids (of the storage),
        /// taken out of it and of its deck; their delete notices added to the results (each only
        /// for a list that isn't empty: an empty list comes as none, which the delete handlers
        /// don't take). Their grades (a stored hero's its class's GRADE).
        /// </summary>
        static List<int> TakeNpcs(Account account, HashSet<long> ids, HashSet<long> storedIds, List<PacketBase> results)
        {
            var taken = account.NpcClassDataList.Where(n => ids != null && ids.Contains(n.Id)).ToList();
            var stored = account.NpcStorageDataItemList.Where(n => storedIds != null && storedIds.Contains(n.Id)).ToList();
            RemoveNpcs(account, taken);
            account.NpcStorageDataItemList.RemoveAll(stored.Contains);
            if (taken.Count > 0)
                results.Add(new GCDeleteNpcAnsPacket { NpcIdList = taken.Select(n => n.Id).ToList() });
            if (stored.Count > 0)
                results.Add(new GCDeleteNpcStorageAnsPacket { DeleteNpcStorageIdList = stored.Select(n => n.Id).ToList() });
            return taken.Select(n => (int)n.Grade).Concat(stored.Select(n => DesignTables.Int("NPC_Class", "ID", n.ClassId, "GRADE"))).ToList();
        }

        /// <summary>The account's heroes that leave it (sold, retired, fed), out of it and of its deck.</summary>
        static void RemoveNpcs(Account account, List<NpcClassData> npcs)
        {
            account.NpcClassDataList.RemoveAll(npcs.Contains);
            account.DeckId.NpcIdList.RemoveAll(id => npcs.Any(n => n.Id == id));
        }
    }
}
