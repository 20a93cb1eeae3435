/*
 * Tracks level and exp before and after a previewed level-up for an equipment item or an NPC
 * class, optionally on its break-limit track. The base values fixed at construction are a floor:
 * SetAfterLevelUpData ignores input below them. The max level caps how many level steps count in
 * BreakCount. AfterLevelChange commits the after values as the new before values.
 */
namespace M2Client
{
    public class LevelUpExpData
    {
        public int BeforeLevel;
        public int AfterLevel;
        public int BeforeExp;
        public int AfterExp;
        public int BreakCount;

        private int mBaseLevel;
        private int mBaseExp;
        private int mMaxLevel;

        public LevelUpExpData(M2Client.EquipItem itemData)
        {
            mMaxLevel = GM2DefineValue.GetMaxItemLevel(itemData.Grade);

            BeforeLevel = itemData.Level;
            AfterLevel = itemData.Level;
            mBaseLevel = itemData.Level;

            BeforeExp = itemData.Exp;
            AfterExp = itemData.Exp;
            mBaseExp = itemData.Exp;
        }

        public LevelUpExpData(M2Client.NpcClassData classData, bool useBreakLimit = false)
        {
            // With useBreakLimit, the break-limit level and exp are used as level and exp, and the
            // cap is the grade's MAX_BREAK_LIMIT_COUNT instead of the class max level.
            if (useBreakLimit)
            {
                var npcGradeCurrentTable = M2TableDB.NPC_Grade_Current.GetDataByGRADE(classData.Grade);

                mMaxLevel = npcGradeCurrentTable.MAX_BREAK_LIMIT_COUNT;

                BeforeLevel = classData.GetBreakLimitLevel();
                AfterLevel = classData.GetBreakLimitLevel();
                mBaseLevel = classData.GetBreakLimitLevel();

                BeforeExp = classData.GetBreakLimitExp();
                AfterExp = classData.GetBreakLimitExp();
                mBaseExp = classData.GetBreakLimitExp();
            }
            else
            {
                mMaxLevel = GM2DefineValue.GetMaxClassLevel((int)classData.Grade);

                BeforeLevel = classData.Level;
                AfterLevel = classData.Level;
                mBaseLevel = classData.Level;

                BeforeExp = classData.Exp;
                AfterExp = classData.Exp;
                mBaseExp = classData.Exp;
            }
        }

        public int GetRealBeforeLevel { get { return BeforeLevel; } }

        public bool IsChangeLevel()
        {
            // Compares with the construction-time base rather than BeforeLevel, so it stays true
            // after AfterLevelChange moves BeforeLevel.
            if (AfterLevel != mBaseLevel)
                return true;

            return false;
        }

        public bool CheckChangeGauge()
        {
            // Compares with BeforeLevel, so it turns false once AfterLevelChange commits the after
            // values.
            if (AfterLevel == BeforeLevel && AfterExp == BeforeExp)
                return false;

            return true;
        }

        public void SetAfterLevelUpData(int afterLevel, int afterExp)
        {
            // Input below the base level, or at the base level with less exp, only zeroes
            // BreakCount; AfterLevel and AfterExp keep their old values.
            if (afterLevel < mBaseLevel || (afterLevel == mBaseLevel && afterExp < mBaseExp))
            {
                BreakCount = 0;
                return;
            }

            AfterLevel = afterLevel;
            AfterExp = afterExp;

            // BreakCount starts as the absolute level difference between before and after.
            if (BeforeLevel < AfterLevel)
            {
                BreakCount = AfterLevel - BeforeLevel;
            }
            else if (BeforeLevel > AfterLevel)
            {
                BreakCount = BeforeLevel - AfterLevel;
            }
            else
            {
                BreakCount = 0;
            }

            // 최대치 초과했을 경우에는, (제련으로 바뀐 부분) 최대치를 벗어나는 레벨업 회차는 뺀다.
            if (mMaxLevel < AfterLevel)
                BreakCount -= (AfterLevel - mMaxLevel);
            else if (mMaxLevel < BeforeLevel)
                BreakCount -= (BeforeLevel - mMaxLevel);

            if (BreakCount < 0)
                BreakCount = 0;
        }

        public void AfterLevelChange()
        {
            // A negative after level zeroes everything, including base and max, instead of being
            // committed.
            if (AfterLevel < 0)
            {
                Reset();
            }
            else
            {
                BeforeLevel = AfterLevel;
                BeforeExp = AfterExp;
            }
        }

        public void Reset()
        {
            BeforeLevel = 0;
            BeforeExp = 0;

            AfterLevel = 0;
            AfterExp = 0;

            BreakCount = 0;

            mBaseLevel = 0;
            mBaseExp = 0;

            mMaxLevel = 0;
        }
    }
}
