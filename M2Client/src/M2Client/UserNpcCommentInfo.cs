/*
 * Holds client-side review data for NPC illustrated-book entries. UserNpcCommentInfo adds the
 * writer's PcId and name to the base comment built from the server info. UserNpcCommentInfoList
 * keeps a paged list of these, with LastRequestPage at -1 meaning nothing loaded.
 * NpcIllustrateData describes one NPC table entry at its base grade and level 1. It carries vote
 * totals, an access bit mask, two comment lists (recommend order and newest order) and the three
 * top recommended writers taken from the recommend list.
 */
#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace M2Client
{
    public class UserNpcCommentInfo : BaseNpcCommentInfo
    {
        #region Member Variables

        public long PcId;
        public string Name;

        #endregion Member Variables

        #region Constructors

        public UserNpcCommentInfo(SytaVia.IllustratedNpcCommentInfo info) : base(info)
        {
            PcId = info.PcId;
            Name = info.Name;
        }

        #endregion Constructors
    }

    public class UserNpcCommentInfoList
    {
        public List<UserNpcCommentInfo> CommentList;
        public int LastRequestPage;
        public int LastPage;

        public UserNpcCommentInfoList()
        {
            Init();
        }

        public void Init()
        {
            // Reuses an existing list object, so references to CommentList held elsewhere stay
            // valid after Init.
            if (CommentList == null)
                CommentList = new List<UserNpcCommentInfo>();

            CommentList.Clear();
            LastRequestPage = -1;
            LastPage = 0;
        }

        public void Ready()
        {
            // 가지고 있는 리스트가 최대 개수 보다 크다면, 넘치는 것을 모두 지운다.
            while (CommentList.Count > 20)
            {
                // Removing index 20 repeatedly trims everything past the first 20, e.g. 35 entries
                // lose 15 and keep indices 0 to 19.
                CommentList.RemoveAt(20);
            }
            // LastRequestPage becomes 0 when entries remain and -1 when the list is empty;
            // LastPage is reset to 0 either way.
            if (CommentList.Count == 0)
                LastRequestPage = -1;
            else
                LastRequestPage = 0;

            LastPage = 0;
        }
    }

    public class NpcIllustrateData : NpcClassBaseData
    {
        #region Member Variables

        // SytaVia.CsIllustratedNpcData 에 있는것 - IllustratedNpcAccess_i 에서 추가
        public bool IsGain;

        // M2DB.CsIllustratedNpcData 에 있는것
        public int TotalScore;

        public int TotalCount;
        public System.DateTime IssuedTime;

        // NpcClassData 에 있는것 - IllustratedNpcAccess_i 에서 추가
        SytaVia.IllustratedNpcAccessMask AccessMask;

        // 나의 후기 (상세 페이지의 SetComment2 에서 사용한다)
        public BaseNpcCommentInfo MyComment;

        // 후기 리스트 - 하나의 리스트를 정렬순서 변경시 갈아끼우는 방식으로 하면 갈아끼우는 부분에서 렉이 걸리므로 두개로 나뉜다
        // SetComment1 에서 사용한다
        public M2Client.UserNpcCommentInfoList RecommendOrderCommentList;

        public M2Client.UserNpcCommentInfoList NewestOrderCommentList;

        // 후기 리스트 - 상세 UI에서 PC들에게 추천받은 1, 2, 3위
        public long[] BestUserPcId;

        #endregion Member Variables

        #region Constructors

        public NpcIllustrateData(int npcTableId)
        {
            // ClassId is set before SetBaseData, Grade is copied from BaseGrade only after it, and
            // Level is 1 before UpdateSkillNCombatPower builds skills for that level.
            ClassId = npcTableId;
            SetBaseData();
            this.Grade = this.BaseGrade;
            this.Level = 1;
            this.IsGain = false;
            this.TotalScore = 0;
            this.TotalCount = 0;
            // Zero ticks marks the issue time as unset, which SetIssuedDateTime checks.
            this.IssuedTime = new System.DateTime(0);

            UpdateSkillNCombatPower();
            InitNpcCommentInfo();
        }

        #endregion Constructors

        #region Properties

        public override BaseClassEnum ClassEnum { get { return BaseClassEnum.NPCILLUSTRATE; } }

        public override SytaVia.ClassRole Role { get { return GClassHelper.GetNpcClassRole(ClassId); } }

        // 평균 점수
        public float AverageScore { get { return TotalCount > 0 ? (float)TotalScore / TotalCount : 0f; } }

        #endregion Properties

        #region Functions

        // NpcCommentInfo 정보를 초기화한다
        public void InitNpcCommentInfo()
        {
            MyComment = null;

            if (this.RecommendOrderCommentList == null)
                this.RecommendOrderCommentList = new UserNpcCommentInfoList();
            RecommendOrderCommentList.Init();

            if (this.NewestOrderCommentList == null)
                this.NewestOrderCommentList = new UserNpcCommentInfoList();
            NewestOrderCommentList.Init();

            // The array is created once with three slots and cleared on every call; CheckBest and
            // UpdateBestIcon rely on it existing.
            if (this.BestUserPcId == null)
                this.BestUserPcId = new long[3];
            for (int i = 0; i < 3; ++i)
            {
                BestUserPcId[i] = 0;
            }
        }

        /// <summary>
        /// 받은 점수 정보를 설정해준다.
        /// </summary>
        /// <param name="totalScore">총 점수</param>
        /// <param name="totalCount">참여자 수</param>
        public void SetVotedInfo(int totalScore, int totalCount)
        {
            // These totals drive AverageScore, e.g. 45 over 10 votes gives 4.5, and zero votes
            // gives 0 instead of dividing.
            this.TotalScore = totalScore;
            this.TotalCount = totalCount;
        }

        // 보유 전투력 (refac new 데이터의 버프는 추가해 주지 않는다.)
        void UpdateSkillNCombatPower()
        {
            UpdateSkill();
            int combatPower;
            GStatHelper.GetNpcCombatPower(this, null, (SytaVia.StageType)(-1), out combatPower);
            SetCombatPower(combatPower);
        }

        public bool IsAccessed(SytaVia.IllustratedNpcAccessMask accessMask)
        {
            // True if any bit of the argument is set in the stored mask, e.g. stored 0b101 and
            // query 0b100 gives true; SetAccessMask adds bits, CoverAccessMask replaces the whole
            // mask and RemoveAccessMask clears bits.
            return (accessMask & AccessMask) > 0;
        }

        public void SetAccessMask(SytaVia.IllustratedNpcAccessMask accessMask)
        {
            AccessMask |= accessMask;
        }

        public void CoverAccessMask(SytaVia.IllustratedNpcAccessMask accessMask)
        {
            AccessMask = accessMask;
        }


        public void RemoveAccessMask(SytaVia.IllustratedNpcAccessMask accessMask)
        {
            AccessMask &= ~accessMask;
        }



        public void UpdateBestIcon()
        {
            // Each slot is cleared first, then filled from the comment at the same index of the
            // recommend list only if that comment has a positive RecomendCount; e.g. counts [5, 0]
            // give [first writer, 0, 0].
            for (int i = 0; i < BestUserPcId.Length; i++)
            {
                this.BestUserPcId[i] = 0;
                if (i >= RecommendOrderCommentList.CommentList.Count)
                    continue;

                if (RecommendOrderCommentList.CommentList[i].RecomendCount > 0)
                    this.BestUserPcId[i] = RecommendOrderCommentList.CommentList[i].PcId;
            }
        }

        public void InitAllCommentList()
        {
            RecommendOrderCommentList.Init();
            NewestOrderCommentList.Init();
            // Resetting the issue time lets the next SetIssuedDateTime call store a value again.
            IssuedTime = new System.DateTime(0);
        }

        public void ReadyAddCommentList()
        {
            RecommendOrderCommentList.Ready();
            NewestOrderCommentList.Ready();
        }

        public UserNpcCommentInfo GetUserCommentInfoFromCommentList(int index, bool isRecommendOrder)
        {
            List<UserNpcCommentInfo> originalInfoList = isRecommendOrder ? RecommendOrderCommentList.CommentList : NewestOrderCommentList.CommentList;
            // Returns null past the end of the chosen list; the index must not be negative.
            if (index >= originalInfoList.Count)
                return null;

            return originalInfoList[index];
        }

        public bool CheckBest(long pcId)
        {
            // 0 marks an empty best slot, so it never matches; the three fixed indexes need the
            // three-slot array from InitNpcCommentInfo.
            if (pcId == 0)
                return false;
            return (pcId == BestUserPcId[0] || pcId == BestUserPcId[1] || pcId == BestUserPcId[2]);
        }

        #endregion Functions

        #region Implementation of IDataForClassSkill

        /// <summary>
        /// 해당 Class의 현재 Level에 맞게 Skill을 갱신 시킨다.
        /// </summary>
        public override void UpdateSkill()
        {
            SkillDatas = GSkillHelper.GetNpcDefaultSkillList(this, (short)Level, true);
            // SkillDatas is built first and passed by ref, so GetClassSkillSet works from the
            // fresh list and may change it.
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, BaseClassEnum.BASE, default(SytaVia.SkillTreeType));
        }

        public override M2Client.SkillData GetProcSkill()
        {
            // Illustrated entries report no proc skill; callers always get null.
            return null;
        }

        public override List<M2Client.SkillData> GetActiveSkillList()
        {
            // The skill set is built on first request if it is still null.
            if (ClassSkillSet == null)
                UpdateSkill();

            return ClassSkillSet.ActiveSkillList;
        }

        public override List<M2Client.SkillData> GetPassiveSkillList()
        {
            if (ClassSkillSet == null)
                UpdateSkill();

            return ClassSkillSet.PassiveSkillList;
        }

        #endregion Implementation of IDataForClassSkill

        public void SetIssuedDateTime(System.DateTime dateTime)
        {
            // 처음에 받을때만 설정, 변경하지 않는다.
            if (IssuedTime.Ticks == 0)
                IssuedTime = dateTime;
        }
    }
}
