// Stand-in for the game's game server: the hand-written answers of the heroes' sale and retirement,
// which take the heroes the request names out of the account (and its deck) and give their grade's
// NPC_Grade_Current price or retire items.
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The answers of a hero sale or retirement, the account changed; null for any other request.</summary>
        List<PacketBase> HeroAnswers(Account account, PacketBase packet)
        {
            if (packet is CGSellNpcReqPacket)
                return SellNpcs(account, (CGSellNpcReqPacket)packet);
            if (packet is CGRetireNpcReqPacket)
                return RetireNpcs(account, (CGRetireNpcReqPacket)packet);
            return null;
        }

        /// <summary>
        /// The account's heroes that the request names sold: gone, for the SELL_PRICE of their
        /// grades in gold (the client keeps RUBIT; the pages show the price as their first item of
        /// category Gold, COIN_NPC or GOODS); INVALID_NPC_ID (nothing sold) when it names none of them.
        /// </summary>
        List<PacketBase> SellNpcs(Account account, CGSellNpcReqPacket request)
        {
            var sold = TakeNpcs(account, request.NpcIdListInInven);
            if (sold.Count == 0)
                return new List<PacketBase> { new GCSellNpcAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID } };
            int price = sold.Sum(n => DesignTables.Int("NPC_Grade_Current", "GRADE", (int)n.Grade, "SELL_PRICE"));
            int gold = Gold(), have;
            account.PlayerAssetMap.TryGetValue(gold, out have);
            account.PlayerAssetMap[gold] = have + price;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Sell, gold), new GCDeleteNpcAnsPacket { NpcIdList = sold.Select(n => n.Id).ToList() }, new GCSellNpcAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, SellPrice = price } };
        }

        /// <summary>
        /// The account's heroes that the request names retired: gone, for the RETIRE_ITEM_01 and
        /// RETIRE_ITEM_02 of their grades (RETIRE_ITEM_NUM_01, _02 each); INVALID_NPC_ID (nothing
        /// retired) when it names none of them.
        /// </summary>
        List<PacketBase> RetireNpcs(Account account, CGRetireNpcReqPacket request)
        {
            var retired = TakeNpcs(account, request.NpcIdListInInven);
            var answer = new GCRetireNpcAnsPacket { ErrorCode = retired.Count == 0 ? ContentsErrorCode.INVALID_NPC_ID : ContentsErrorCode.SUCCESS };
            foreach (var row in retired.Select(n => DesignTables.Row("NPC_Grade_Current", "GRADE", (int)n.Grade)).Where(r => r != null))
                for (int i = 1; i <= 2; i++)
                {
                    int count = (int)row["RETIRE_ITEM_NUM_0" + i], have;
                    if (count == 0)
                        continue;
                    int item = Give(account, (string)row["RETIRE_ITEM_0" + i], count);
                    answer.RetireItemMap.TryGetValue(item, out have);
                    answer.RetireItemMap[item] = have + count;
                }
            if (retired.Count == 0)
                return new List<PacketBase> { answer };
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Retire, answer.RetireItemMap.Keys.ToArray()), new GCDeleteNpcAnsPacket { NpcIdList = retired.Select(n => n.Id).ToList() }, answer };
        }

        /// <summary>The account's heroes of the ids, taken out of it and of its deck.</summary>
        static List<NpcClassData> TakeNpcs(Account account, HashSet<long> ids)
        {
            var taken = account.NpcClassDataList.Where(n => ids != null && ids.Contains(n.Id)).ToList();
            account.NpcClassDataList.RemoveAll(taken.Contains);
            account.DeckId.NpcIdList.RemoveAll(id => taken.Any(n => n.Id == id));
            return taken;
        }
    }
}
