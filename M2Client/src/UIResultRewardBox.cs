/*
 * Spawns and animates a reward chest in the UI. InitBox picks the chest model by reward type,
 * spawns it under this transform on the UI layer and leaves it closed. Co_OpenBox must run after
 * InitBox; it plays the open sound, the opening animation and a foreground effect under fxRoot,
 * then waits for the type's duration. Disabling despawns the chest and stops the effect.
 */
using UnityEngine;
using System.Collections;

public class UIResultRewardBox : MonoBehaviour
{
    private ResultBoxAnimSystem mResultBoxAnimationSystem;
    private RewardBoxType mRewardBoxType;
    private GameObject mResultBoxObject;
    private Fx mForegroundFx;

    void OnDisable()
    {
        if (mResultBoxObject != null)
        {
            ResourceMgr.Instance.DespawnObjectDelay(mResultBoxObject, 0.0f);
            mResultBoxObject = null;
        }
        
        Fx.StopImmediately(ref mForegroundFx);
    }

    public void InitBox(RewardBoxType rewardBoxType)
    {
        mRewardBoxType = rewardBoxType;

        string boxResourceName = string.Empty;
        string animatorControllerName = string.Empty;

        // GOLD gets the LV03 model and SLIVER gets LV02; every other type, CUSTOM included, gets
        // LV01.
        if (mRewardBoxType == RewardBoxType.GOLD)
            boxResourceName = "OBJ_ITEMBOX@ITEMBOX_LV03";
        else if (mRewardBoxType == RewardBoxType.SLIVER)
            boxResourceName = "OBJ_ITEMBOX@ITEMBOX_LV02";
        else
            boxResourceName = "OBJ_ITEMBOX@ITEMBOX_LV01";

        mResultBoxObject = ResourceMgr.Instance.SpawnObject(boxResourceName);
        mResultBoxObject.SetLayer("UI", true);
        mResultBoxObject.transform.parent = transform;
        mResultBoxObject.transform.ResetLocal();

        mResultBoxAnimationSystem = mResultBoxObject.SafeGetComponent<ResultBoxAnimSystem>();
        mResultBoxAnimationSystem.InitComponent();
        mResultBoxAnimationSystem.InitAnimationController(boxResourceName, "ANIMATOR_CONTROLLER@RESULTBOX");
        mResultBoxAnimationSystem.Close();
    }

    public IEnumerator Co_OpenBox(Transform fxRoot)
    {
        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_34_TREASURE_BOX_OPEN);

        mResultBoxAnimationSystem.Openning();
        mForegroundFx = Fx.CreateAndPlay(GetOpenBoxEffectName(), fxRoot, FxUsage.UI);
        mForegroundFx.transform.SetParent(fxRoot);
        mForegroundFx.transform.ResetLocal();
        // WaitForSeconds uses scaled game time, so a slowed or paused time scale stretches this
        // wait.
        yield return new WaitForSeconds(GetOpenBoxDuration());
    }

    public float GetOpenBoxDuration()
    {
        // GOLD waits 1.15 seconds; every other type waits 0.4.
        if (mRewardBoxType == RewardBoxType.CUSTOM)
            return 0.4f;
        else if (mRewardBoxType == RewardBoxType.SLIVER)
            return 0.4f;
        else if (mRewardBoxType == RewardBoxType.GOLD)
            return 1.15f;
        else
            return 0.4f;
    }

    public string GetOpenBoxEffectName()
    {
        // CUSTOM shares the silver effect with SLIVER; types other than CUSTOM, SLIVER and GOLD
        // get an empty name.
        if (mRewardBoxType == RewardBoxType.CUSTOM)
            return "UI_EFFECT@BOX_OPEN_SILVER_02";
        else if (mRewardBoxType == RewardBoxType.SLIVER)
            return "UI_EFFECT@BOX_OPEN_SILVER_02";
        else if (mRewardBoxType == RewardBoxType.GOLD)
            return "UI_EFFECT@BOX_OPEN_GOLD_02";
        else
            return string.Empty;
    }
}
