using M2;
namespace M2Client
{
    /// <summary>
    /// Clone is a shallow copy, so both copies share reference fields.
    /// </summary>
    public class AchievementDataInfo : System.ICloneable
    {
        public bool IsAllComplete;              // 모든 단계를 깼는지
        public bool IsCurrentAchievementClear;  // 현재 단계 달성 여부

        public M2Int CurrentAchieveQuestTableId; // 현재 단계 TableId
        public M2Int AchievementTableId;        // 업적의 Id
        public M2Int AllStepCount;              // 업적의 전체 단계 수, ex) 1단계~10단계 면, 값이 10
        public M2Int CurrentStepCount;          // 현재 단계 값 , ex) 5단계면 값이 5

        public M2Int EndAchievementValue;       // 현재단계의 달성 목표치
        public M2Int CurrentAchievementValue;   // 서버로부터 받은 값

        public M2Int64 EtcEndAchievementValue; // 서버에서 받은 업적 최고 Value
        public M2Int Index;              // 오픈 순서

        public string Group; //업적 그룹 이름

        int mPercent;           // 현재 퍼센트
        int mCompleteCount;     // 달성한 별 개수

        #region Calu Percent
        /// <summary>
        /// Claimable while the achievement is not fully finished and progress has reached the step
        /// target.
        /// </summary>
        public bool IsReceiveReward { get { return !IsAllComplete && CurrentAchievementValue >= EndAchievementValue; } }

        /// <summary>
        /// 퍼센트계산
        /// </summary>
        public float GetCalculatorAchievementValue()
        {
            // Float division: a target of 0 gives infinity or NaN, not an exception.
            return (float)CurrentAchievementValue / (float)EndAchievementValue;
        }

        /// <summary>
        /// 진행도 값 UI
        /// </summary>
        public string GetAchievementValue()
        {
            // Caps the displayed progress at the target: 120 against 100 shows "100 / 100".
            int value = (int)(CurrentAchievementValue <= EndAchievementValue ? CurrentAchievementValue : EndAchievementValue);            

            return string.Format("{0:n0} / {1:n0}", value, EndAchievementValue);
        }

        /// <summary>
        /// 현재 단계를 완료 했는지
        /// </summary>
        public bool IsFinishCurrentStep()
        {
            bool returnValue = true;
            return !IsAllComplete && IsCurrentAchievementClear == returnValue;
        }


        /// <summary>
        /// 몇 단계까지 진행했는지
        /// </summary>
        public void SetCurrentStepPercent()
        {
            if (IsAllComplete)
            {
                mPercent = 100;
            }
            else
            {
                int CurrentStep = CurrentStepCount - 1;
                // Counts finished steps: at step 5 of 10, 4/10 gives 40. Truncates, and a total of
                // 0 gives an undefined int cast.
                mPercent = (int)((float)CurrentStep / (float)AllStepCount * 100);                
            }

        }

        /// <summary>
        /// 현재 단계를 달성했는지, UI 별표 갯수
        /// </summary>
        public void SetCompleteCount()
        {
            if (mPercent <= 33)
            {
                mCompleteCount = 0;
            }

            else if (mPercent > 33 && mPercent <= 66)
            {
                mCompleteCount = 1;
            }

            else if (mPercent > 66 && mPercent <= 99)
            {
                mCompleteCount = 2;
            }

            else 
            {
                mCompleteCount = 3;
            }
        }

        /// <summary>
        /// UI 별 개수
        /// </summary>
        public int GetCompleteCount()
        {
            return mCompleteCount;            
        }

        #endregion

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }


}
