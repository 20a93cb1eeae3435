// Stand-in for the game's game server: the hand-written answers of quests and shops, which
// change the account where the generic rule can't (a reward taken and the story moved on).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a quest or shop request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> QuestAndShopAnswers(Account account, PacketBase packet)
        {
            if (packet is CGReceiveManyRewardReqPacket)
                return ReceiveRewards(account, (CGReceiveManyRewardReqPacket)packet);
            return null;
        }

        /// <summary>
        /// The rewards of the quests asked for: a quest of the story is the account's current one,
        /// its objective met and its reward not taken; taking it moves the story to the next quest.
        /// </summary>
        List<PacketBase> ReceiveRewards(Account account, CGReceiveManyRewardReqPacket request)
        {
            var answer = new GCReceiveManyRewardAnsPacket { SequenceId = request.SequenceId };
            var results = new List<PacketBase> { answer };
            foreach (var quest in request.QuestInfoList ?? new List<KeyValuePair<QuestType, int>>())
            {
                var basic = account.UserData.BasicInfo;
                var current = quest.Key == QuestType.STORY_PC ? basic.CurrentStoryPcQuest : null;
                if (current == null || current.Id != quest.Value)
                    answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST;
                else if (current.ReceiveReward)
                    answer.ErrorCode = ContentsErrorCode.ALREADY_RECEIVE_QUEST_REWARD;
                else if (current.Value2 < current.Value1)
                    answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST;
                if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                    return new List<PacketBase> { new GCReceiveManyRewardAnsPacket { ErrorCode = answer.ErrorCode, SequenceId = request.SequenceId } };

                current.ReceiveReward = true;
                answer.QuestInfoList.Add(quest);
                var next = account.StoryPcQuests.SkipWhile(q => q != current).Skip(1).FirstOrDefault();
                if (next != null)
                {
                    basic.CurrentStoryPcQuest = next;
                    results.Add(new GCNextStoryQeustAnsPacket { StoryQuestType = quest.Key, NextStoryQuest = next });
                }
            }
            return results;
        }
    }
}
