/*
 * Shows the seconds left until the next battlefield resurrection wave, using a fixed interval from
 * the stage tables and the level's elapsed time.
 */
using UnityEngine;
using SytaVia;

public class UIResurrectionTimer : MonoBehaviour
{
    public UILabel Timer;
    private int mBattleFieldResurrectInterval;
    private int mLastCheckedSeconds;

    public void SetInterval(int stageTableId)
    {
        if (stageTableId <= 0)
            return;

        var stageData = M2TableDB.Stage.GetDataByID(stageTableId);
        var battleFieldData = M2TableDB.Battle_Field_Stage.GetDataBySTAGE_NAME(stageData.NAME);
        mBattleFieldResurrectInterval = (int)battleFieldData.RESURRECTION_TIME;
        mLastCheckedSeconds = 0;
    }

    void Update()
    {
        int nowSeconds = (int)LevelController.Instance.ElapasedTime;

        if (mLastCheckedSeconds == nowSeconds)
            return;

        mLastCheckedSeconds = nowSeconds;

        // The label changes once per whole second. With interval 30 and elapsed 47, 47 % 30 = 17
        // gives 13, and at elapsed 60 it shows 0. SetInterval must have set a nonzero interval,
        // because the modulo divides by it.
        int remainderResurrectTime = mLastCheckedSeconds % mBattleFieldResurrectInterval;
        int remainTime = remainderResurrectTime == 0 ? 0 : mBattleFieldResurrectInterval - remainderResurrectTime;
        Timer.text = M2Util.OutputStringFormat(M2StrID.REALTIME_BATTLE_RESURRECT_TIMER_FORMAT, remainTime);
    }
}
