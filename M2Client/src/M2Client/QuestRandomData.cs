/*
 * Random quest built from a simple random quest packet: the base constructor fills the shared
 * quest fields from the table, then this constructor adds rank, first level and the packet's
 * Index.
 */
using System;
using SytaVia;

namespace M2Client
{
    public class QuestRandomData : QuestData, ICloneable, ISortableQuestData
    {
        public short FirstLevel;
        public RandomQuestRankType Rank;

        public QuestRandomData(SytaVia.SimpleRandomQuestData simpleRandomQuestData)
            : base(simpleRandomQuestData)
        {
            Rank = simpleRandomQuestData.Rank;
            FirstLevel = simpleRandomQuestData.FirstLevel;
            Index = simpleRandomQuestData.Index;
        }
    }
}
