/*
 * Shows a town battle result: an animated destruction percentage, the main building icons, a
 * destroy effect on each destroyed building, and the star reward thresholds. Initialize builds the
 * threshold text, then UpdateUI starts two coroutines. The percentage animation runs for (0.4 +
 * 0.05) seconds per destroyed building, which matches how long the effect coroutine takes per
 * building. The effect coroutine sets EffectEnd when it finishes. OnDisable clears the building
 * textures, stops the effects still held, and empties the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using SytaVia;
using M2Client;

public class UIBattleZoneResultEtcTownBattle : MonoBehaviour
{
    public UILabel TownBattleDestroyPercent;
    public UISlider TownBattleDestroyProgress;
    public UILabel TownBattleRewardInfo;

    public UITexture[] BuildingTexture;
    public GameObject[] BuildingEffectRoot;
    
    /// <summary>
    /// Initialize resets it to false, and Co_ShowEffectBuildingDestroy sets it to true after its
    /// last building. NonSerialized keeps it out of the serialized data.
    /// </summary>
    [System.NonSerialized]
    public bool EffectEnd = false;
        
    private const float mFxGrayTime = 0.4f;
    private const float mFxInterverTime = 0.05f;
    /// <summary>
    /// Every created effect is kept here so OnDisable can stop it.
    /// </summary>
    private List<Fx> mFxs = new List<Fx>();

    private void OnDisable()
    {
        for(int i = 0; i < BuildingTexture.Length; i++)
        {
            if (BuildingTexture[i] == null || BuildingTexture[i].mainTexture == null)
                continue;

            BuildingTexture[i].mainTexture = null;
        }

        for(int i = 0; i < mFxs.Count; i++)
        {
            if (mFxs[i] == null)
                continue;

            mFxs[i].Stop(true);
        }

        mFxs.Clear();
    }

    public void Initialize()
    {
        EffectEnd = false;

        var rewardCategory = M2Util.GetItemCategory(M2SharedConfig.Instance.TOWNBATTLE_REWARD);
        var info = new System.Text.StringBuilder();
        // Writes one line for each of stars 1 to 3. A star with no configured clear point uses
        // 100. For example, a config of [30, 60] gives 30, 60 and 100.
        for (int i = 0; i < 3; i++)
        {
            int point = 100;
            if (M2SharedConfig.Instance.TOWNBATTLE_CLEARPOINT_STAR.Count > i)
            {
                point = (int)M2SharedConfig.Instance.TOWNBATTLE_CLEARPOINT_STAR[i];
            }
            info.Append(M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_REWARD_INFO, i+1, point));

            // Adds a line break only between lines, not after the third one.
            if (i + 1 < 3) // After the last line, no line can be added.
            {
                info.AppendLine();
            }
        }

        this.TownBattleRewardInfo.text = info.ToString();
        UpdateUI();
    }

    public void UpdateUI()
    {
        // Destruction ratio exposure
        StartCoroutine(Co_ShowDestroyPercent(GBattleZoneHelper.BattleResultData.TownBattleDestroyPercent));

        // X the building texture display
        UpdateBuildingTexture();

        // Building destruction effect output
        StartCoroutine(Co_ShowEffectBuildingDestroy());
    }

    /// <summary>
    /// Slots with no matching main building are hidden. The rest show the icon in the target's
    /// faction with a white tint, and destroyed buildings are grayed later by the effect coroutine.
    /// </summary>
    void UpdateBuildingTexture()
    {
        for (int i = 0; i < this.BuildingTexture.Length; i++)
        {
            // disconnect process
            if (GBattleZoneHelper.TownBattleMainBuildings == null ||
                GBattleZoneHelper.TownBattleMainBuildings.Count <= i)
            {
                this.BuildingTexture[i].gameObject.SafeSetActive(false);
                continue;
            }

            this.BuildingTexture[i].gameObject.SafeSetActive(true);
            int buildingTableId = GBattleZoneHelper.TownBattleMainBuildings[i].BuildingData.BuildingTableId;
            short buildingLevel = GBattleZoneHelper.TownBattleMainBuildings[i].BuildingData.Level;

            var objKey = GBattleZoneHelper.TownBattleMainBuildings[i].ObjectKey;
                        
            GBuildingHelper.SetBuildingIcon(this.BuildingTexture[i], buildingTableId, buildingLevel, GBattleZoneHelper.TownBattleTarget.Faction);

            // redefine the color
            BuildingTexture[i].color = Color.white;
        }
    }

    private void SettingBuildingTexture(UITexture uiTexture, Texture2D texture, bool isDestory)
    {
        if (isDestory)
        {
            // texture 2D - a value is 0 instead of the texture without black painting.
            Color[] pixels = texture.GetPixels();
            for (int i = 0; i < pixels.Length; i++)
            {
                if (pixels[i].a > 0)
                {
                    pixels[i].r = 1f;
                }
            }
            texture.SetPixels(pixels);
            texture.Apply();
            uiTexture.mainTexture = texture;
        }
        else
        {
            uiTexture.mainTexture = texture;
        }
    }

    /// <summary>
    /// A main building counts as destroyed when its object key is in the level's dead enemy list. A
    /// null building list gives 0.
    /// </summary>
    public int GetDestoryMainBuildingCount()
    {
         int count = 0;
        List<StageObjectKey> deadEnemyList = LevelController.Instance.GetDeadEnemyList();
        List<TownBattleObjectBuilding> mainBuildingList = GBattleZoneHelper.TownBattleMainBuildings;

        for (int i = 0; mainBuildingList != null && i < mainBuildingList.Count; i++)
        {
            if (deadEnemyList.Contains(mainBuildingList[i].ObjectKey))
            {
                count++;
            }
        }

        return count;
    }

    IEnumerator Co_ShowEffectBuildingDestroy()
    {
        List<StageObjectKey> deadEnemyList = LevelController.Instance.GetDeadEnemyList();
        List<TownBattleObjectBuilding> mainBuildingList = GBattleZoneHelper.TownBattleMainBuildings;
        bool isGray = false;
        
        // Destroyed buildings are handled one at a time: play the effect at the building's root,
        // wait 0.4 s, gray its icon, then wait 0.05 s. Three destroyed buildings take about 1.35
        // s.
        for (int i = 0; i < this.BuildingTexture.Length; i++)
        {
            if (mainBuildingList == null || mainBuildingList.Count <= i)
                continue;

            if (deadEnemyList.Contains(mainBuildingList[i].ObjectKey) == false)
            {
                continue;
            }

            isGray = false;
            Fx fx = Fx.CreateAndPlay("UI_EFFECT@BUILDING_DESTROY", BuildingEffectRoot[i].transform, FxUsage.UI);
            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(this.GetComponent<UIWidget>(), fx.gameObject, true);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_BA_SKILL_BOMB14);

            mFxs.Add(fx);
            yield return new WaitForSeconds(mFxGrayTime);

            if (!isGray)
            {
                GUIHelper.SetGrayscale(BuildingTexture[i]);
                BuildingTexture[i].color = Color.gray;
            }

            // wait for finish effect
            yield return new WaitForSeconds(mFxInterverTime);
        }

        EffectEnd = true;
    }

    IEnumerator Co_ShowDestroyPercent(int percent)
    {
        TownBattleDestroyProgress.value = 0f;
        TownBattleDestroyPercent.text = "0%";

        int deadBuildingCount = GetDestoryMainBuildingCount();
        // Example: 3 destroyed buildings give 1.35 s. With none, totalTime is 0 and the bar jumps
        // straight to the final percentage.
        float totalTime = (mFxInterverTime + mFxGrayTime) * deadBuildingCount;
        float elapsedtime = 0;
        while (true)
        {
            float checkPercent = (float)percent / 100F;
            if (elapsedtime > totalTime || totalTime <= 0f)
            {
                TownBattleDestroyProgress.value = checkPercent;
                TownBattleDestroyPercent.text = string.Format("{0}%", percent);
                yield break;
            }

            // in proportion to the elapsed time, I exhibit the rate of destruction.
            float elapsedPercent = elapsedtime / totalTime;
            // Example: with percent 80 and 0.675 s of 1.35 s elapsed, the bar shows 40%.
            float currentPercent = elapsedPercent * percent;
            checkPercent = (float)currentPercent / 100F;

            TownBattleDestroyProgress.value = checkPercent;
            TownBattleDestroyPercent.text = string.Format("{0}%", (int)currentPercent);

            // Elapsed time grows by TimeUtil.DeltaTime on each pass, not by the 0.01 s wait.
            elapsedtime += TimeUtil.DeltaTime;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
