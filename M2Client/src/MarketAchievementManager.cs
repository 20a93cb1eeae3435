/*
 * Maps market achievement table rows to platform achievements and leaderboards through the current
 * SDK binder. The constructor runs once, on first use of the lazily created Instance, and loads
 * the rows for six objective types into a six-slot array indexed by the type cast to int.
 * SetAchievement reports one progress event as either an achievement unlock or a leaderboard
 * score. CheckAchievement asks the binder which achievements are already unlocked, then unlocks
 * any stage-clear or town-level ones the player already meets.
 */
using System.Collections.Generic;
using SimpleJSON;

public class MarketAchievementManager
{
    private static MarketAchievementManager _Instance;

    /// <summary>
    /// One list per MarketAchievementType, indexed by the enum value cast to int, so every type
    /// stored here must cast to 0 through 5.
    /// </summary>
    private List<Market_Achievement_Data>[] mTableData = new List<Market_Achievement_Data>[6];

    private MarketAchievementManager()
    {
        // Stage-clear and town-level types keep every matching row, since each row is its own
        // achievement for one stage name or one town level.
        mTableData[(int)MarketAchievementType.STAGE_CLEAR] = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.STAGE_CLEAR.ToString());	
        mTableData[(int)MarketAchievementType.TOWN_LEVEL] = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.TOWN_LEVEL.ToString());


        // Count types keep at most the first matching row, whose key serves as the leaderboard id;
        // with no rows the list stays empty and SetAchievement skips submission.
        mTableData[(int)MarketAchievementType.GAIN_ITEM_COUNT] = new List<Market_Achievement_Data>();
        List<Market_Achievement_Data> list = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.GAIN_ITEM_COUNT.ToString());
        if (list != null && list.Count > 0)
            mTableData[(int)MarketAchievementType.GAIN_ITEM_COUNT].Add(list[0]);


        mTableData[(int)MarketAchievementType.GAIN_NPC_COUNT] = new List<Market_Achievement_Data>();
        list = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.GAIN_NPC_COUNT.ToString());
        if (list != null && list.Count > 0)
            mTableData[(int)MarketAchievementType.GAIN_NPC_COUNT].Add(list[0]);


        mTableData[(int)MarketAchievementType.STAGE_CLEAR_COUNT] = new List<Market_Achievement_Data>();
        list = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.STAGE_CLEAR_COUNT.ToString());
        if (list != null && list.Count > 0)
            mTableData[(int)MarketAchievementType.STAGE_CLEAR_COUNT].Add(list[0]);


        mTableData[(int)MarketAchievementType.ACHIEVE_TOWNBATTLE_WIN_COUNT] = new List<Market_Achievement_Data>();
        list = M2TableDB.Market_Achievement.SelectByOBJECTIVE_TYPE(MarketAchievementType.ACHIEVE_TOWNBATTLE_WIN_COUNT.ToString());
        if (list != null && list.Count > 0)
            mTableData[(int)MarketAchievementType.ACHIEVE_TOWNBATTLE_WIN_COUNT].Add(list[0]);
    }

    public static MarketAchievementManager Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new MarketAchievementManager();

            return _Instance;
        }
    }

    public void SetAchievement(MarketAchievementType type, int value)
    {
        // Nothing is reported to the binder unless the user is in play.
        if (!User.Instance.IsPlay)
            return;

        switch (type)
        {
            case MarketAchievementType.STAGE_CLEAR:
                Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(value);
                // Here value is a stage ID, and its table NAME is compared with each row's
                // OBECTIVE_VALUE; with no match nothing is unlocked.
                Market_Achievement_Data data = mTableData[(int)type].Find(data1 => data1.OBECTIVE_VALUE == stageTableData.NAME);
                if (data != null)
                {
                    SDKBinderManager.Instance.CurrentBinder.AchievementUnlock(data.ACHIEVEMENT_VALUE_KEY);
                }
                break;

            case MarketAchievementType.TOWN_LEVEL:
                // The level is matched as a decimal string, so level 5 matches a row whose
                // OBECTIVE_VALUE is "5".
                string valueString = value.ToString();
                data = mTableData[(int)type].Find(data1 => data1.OBECTIVE_VALUE == valueString);
                if (data != null)
                {
                    SDKBinderManager.Instance.CurrentBinder.AchievementUnlock(data.ACHIEVEMENT_VALUE_KEY);
                }
                break;


            case MarketAchievementType.GAIN_NPC_COUNT:
            case MarketAchievementType.GAIN_ITEM_COUNT:
            case MarketAchievementType.STAGE_CLEAR_COUNT:
            case MarketAchievementType.ACHIEVE_TOWNBATTLE_WIN_COUNT:
                // value 가 1000만 ~ -1000 까지 비정상값 일때 처리
                if (value > 0 && value < 10000000)
                {
                    if (mTableData[(int)type].Count > 0)
                    {
                        // The raw count is submitted as the score; values outside 1 to 9,999,999
                        // were already dropped above.
                        SDKBinderManager.Instance.CurrentBinder.LeaderBoardSubmitScore(mTableData[(int)type][0].ACHIEVEMENT_VALUE_KEY, value);
                    }
                }
                break;
        }
    }

    public void CheckAchievement()
    {
        // 달성 가능한 업적을 하나 모두 달성 하지 않고 업적 목록이 비어있을 수 있다.
        SDKBinderManager.Instance.CurrentBinder.LoadAchievements((string jsonData) =>
        {
            // The binder may return an empty list when no achievement has been unlocked yet; the
            // local checks then still run, treating every achievement as not yet unlocked.
            JSONNode json = jsonData.IsNullOrEmtpyOrZero() ? null : JSON.Parse(jsonData);

            // All six slots are walked, but only stage-clear and town-level types are handled;
            // count types fall through the switch.
            for (int i = 0; i < mTableData.Length; i++)
            {
                MarketAchievementType type = (MarketAchievementType)i;
                switch (type)
                {
                    case MarketAchievementType.STAGE_CLEAR:
                        for (int j = 0; j < mTableData[i].Count; j++)
                        {
                            // 스테이지 클리어 체크
                            string key = mTableData[i][j].ACHIEVEMENT_VALUE_KEY;
                            // Keys the binder reports as true are skipped; when json is null,
                            // every key is checked and may be unlocked again.
                            if (json != null && json[key] != null && json[key].AsBool == true)
                                continue;

                            Stage_Data data = M2TableDB.Stage.GetDataByNAME(mTableData[i][j].OBECTIVE_VALUE);
                            // The stage is treated as cleared when its clear level is above zero.
                            if (Player.Instance.GetStageClearLevel((int)data.ID) > 0)
                            {
                                SDKBinderManager.Instance.CurrentBinder.AchievementUnlock(key);
                            }
                        }
                        break;

                    case MarketAchievementType.TOWN_LEVEL:
                        for (int j = 0; j < mTableData[i].Count; j++)
                        {
                            // 마을 레벨 체크
                            string key = mTableData[i][j].ACHIEVEMENT_VALUE_KEY;
                            if (json != null && json[key] != null && json[key].AsBool == true)
                                continue;

                            int level = 0;
                            // For example, OBECTIVE_VALUE "10" with TownLevel 12 unlocks; a value
                            // that fails to parse leaves level 0, which passes for any TownLevel
                            // of 0 or more.
                            int.TryParse(mTableData[i][j].OBECTIVE_VALUE, out level);
                            if (level <= Player.Instance.TownLevel)
                            {
                                SDKBinderManager.Instance.CurrentBinder.AchievementUnlock(key);
                            }
                        }
                        break;
                }
            }
        });
    }
}
