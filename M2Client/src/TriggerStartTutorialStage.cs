/// <summary>
/// Loads the tutorial stage named in STRINGVALUE with a fixed tutorial party. Execute clears the
/// battle zone's friend, enemy, stage skill and break-in data, fills the tutorial PC class list
/// from row 1 of Tutorial_Character (NAME first, then each SUB_ entry the IsNullOrEmtpyOrZero check
/// accepts) and the NPC list the same way from NPC, then hands LoadStage a loading scene whose one
/// work item runs PrepareTutorialScene. The step finishes once WorldMgr reports a STAGE controller.
/// </summary>
public class TriggerStartTutorialStage : ITrigger
{
    private string spawnDataName;

    public TriggerStartTutorialStage(Trigger_Data data)
    {
        spawnDataName = data.STRINGVALUE;
    }

    public void Execute()
    {
        Tutorial_Character_Data tutorialData = M2TableDB.Tutorial_Character.GetDataByID(1);

        GBattleZoneHelper.FriendData = null;
        GBattleZoneHelper.EnemyDataDict = null;
        GBattleZoneHelper.EnemyNpcList.Clear();
        GBattleZoneHelper.FriendStageSkillList.Clear();
        GBattleZoneHelper.EnemyStageSkillList.Clear();

        GBattleZoneHelper.BreakInMyNpcList = null;
        GBattleZoneHelper.BreakInFriendList = null;
        GBattleZoneHelper.BreakInEnemyList = null;

        GBattleZoneHelper.TutorialPcClassNameList.Clear();
        GBattleZoneHelper.TutorialPcClassNameList.Add(tutorialData.NAME);
        // With NAME "A" and SUB_ holding "B" and one rejected entry, the class list ends as A, B.
        for (int i = 0; i < tutorialData.SUB_.Length; ++i)
        {
            if(tutorialData.SUB_[i].IsNullOrEmtpyOrZero() == false)
            {
                GBattleZoneHelper.TutorialPcClassNameList.Add(tutorialData.SUB_[i]);
            }
        }

        GBattleZoneHelper.TutorialNpcNameList.Clear();
        for (int i = 0; i < tutorialData.NPC.Length; ++i)
        {
            if(tutorialData.NPC[i].IsNullOrEmtpyOrZero() == false)
            {
                GBattleZoneHelper.TutorialNpcNameList.Add(tutorialData.NPC[i]);
            }
        }

        PageLoadingScene.LoadingSceneData sceneData = new PageLoadingScene.LoadingSceneData();
        sceneData.AddWork(new WorkerLoadBase("Load BattleZone UI", SceneLoadManager.Instance.PrepareTutorialScene, 1.0f, 0.01f));

        WorldMgr.Instance.LoadStage(spawnDataName, sceneData);
    }

    public void OnFinishTrigger()
    {
        
    }

    public bool IsComplete()
    {
        return WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE;
    }

    public bool IsTimePause()
    {
        return false;
    }

    public bool IsSkipable()
    {
        return false;
    }

    public bool IsValid()
    {
        return true;
    }

    public bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }
}
