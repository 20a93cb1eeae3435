/*
 * Answer tagged GC_NEXT_STORY_QUEST_ANS that returns a QuestType and a SimpleQuestData; the quest
 * object is null on receipt if it was not set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNextStoryQeustAnsPacket : PacketBase
    {
        public GCNextStoryQeustAnsPacket() : base((ushort)ePacketType.GC_NEXT_STORY_QUEST_ANS) {}
        public QuestType StoryQuestType;
        public SimpleQuestData NextStoryQuest;
        

        
    } // end of 'GCNextStoryQeustAnsPacket'
}
