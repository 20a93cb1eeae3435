/*
 * Shows one stage spot as a sky isle on the world map. It places itself from spawn data, picks the
 * spot id that matches the difficulty currently selected on the map, and refreshes its name,
 * dimming, indicator, event icon and guild occupancy. UpdateUI calls UpdateSpotId before any
 * lookup, so every table query uses the id for the current difficulty. IsClearRequireStage, set
 * there, then drives UseLock and the name colour. PlayEffect and StopEffect manage a single
 * spawned effect object, the world boss effect, and LateUpdate keeps it at the isle's 2D world
 * position and shows it only while the isle is actually on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public class M2SpotSkyIsle : M2SkyIsle
{
    public int SpotIndex;
    public int SpotId;
    private MeshRenderer[] childMeshRenderers;
    private Color[] DefaultColors;
    private GameObject mCurrentEffect;
    private SkyIsleEffectType mCurrentEffectType;
    private Renderer[] Renderers;
    /// <summary>
    /// Stays false until UpdateUI finds an open spot for SpotId; it is then true when the spot's
    /// prerequisite stage is cleared or there is none.
    /// </summary>
    public bool IsClearRequireStage { get; private set; }
    /// <summary>
    /// True only when the prerequisite is met but this spot's own stage is not yet cleared.
    /// </summary>
    public bool IsLastPlayableSpot { get; private set; }   

    public override M2ObjectType Type
    {
        get { return M2ObjectType.SpotSkyIsle; }
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);
        Tm.position = SpawnDataUtil.GetPosition(point);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
        // The renderers are cached once here, so LateUpdate can test their visibility each frame
        // without searching the children.
        Renderers = gameObject.GetComponentsInChildren<Renderer>();
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();
        // The available-spot focus is registered only while this spot's stage is uncleared; the
        // world map spot focus is registered in every case.
        if (!Player.Instance.IsClearStageBySpot(SpotId))
        {
            UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.AVAILABLE_SPOT_ISLAND, SpotIndex, false);
        }
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_SPOT, SpotIndex, false);
    }

    public void UpdateSpotId()
    {
        List<Spot_Data> spotDataList;
        // SpotId keeps its previous value when the lookup fails or no entry matches the current
        // difficulty. When several entries match, the first one wins.
        bool result = GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, SpotIndex, out spotDataList);
        if (result)
        {
            for (int i = 0; i < spotDataList.Count; ++i)
            {
                if (spotDataList[i].DIFFICULTY == WorldMapController.Instance.DifficultySpotData.DIFFICULTY)
                {
                    SpotId = (int)spotDataList[i].ID;
                    break;
                }
            }
        }
    }

    public bool IsClearRequireStageBySpotData(Spot_Data spotData)
    {
        bool isClear;

        // A REQUIRE_STAGE that IsNullOrEmtpyOrZero treats as blank means the spot has no
        // prerequisite, so it counts as clear.
        bool isRequireStageExist = !StringExt.IsNullOrEmtpyOrZero(spotData.REQUIRE_STAGE);
        if (isRequireStageExist)
        {
            Stage_Data requireStage = M2TableDB.Stage.GetDataByNAME(spotData.REQUIRE_STAGE);
            isClear = GStageHelper.IsClearStage((int)requireStage.ID);
        }
        else
        {
            isClear = true;
        }

        return isClear;
    }

    public override void PlayEffect()
    {
        base.PlayEffect();

        // The previous type is saved so that an effect of a different type is despawned before the
        // new one is spawned. When the world boss is not open, the type keeps its old value and
        // any existing effect is left in place.
        SkyIsleEffectType prevEffectType = mCurrentEffectType;

        if (Player.Instance.IsWorldBossOpen(SpotIndex))
        {
            mCurrentEffectType = SkyIsleEffectType.WorldBoss;
        }

        if (prevEffectType != mCurrentEffectType)
        {
            if (mCurrentEffect != null)
            {
                StopEffect();
            }
        }

        // Spawning only when no effect exists prevents the repeated PlayEffect calls from
        // UpdateEffect from stacking duplicate effects.
        if (mCurrentEffect == null)
        {
            switch (mCurrentEffectType)
            {
                case SkyIsleEffectType.WorldBoss:
                    {
                        PlayWorldBossEffect();
                    }
                    break;
            }
        }
    }

    private void PlayWorldBossEffect()
    {
        World_Boss_Data worldBossData = M2TableDB.World_Boss.GetDataByID(Player.Instance.WorldBossTableId);
        // With no table row, no effect is spawned; mCurrentEffect stays null, so the next
        // PlayEffect tries again.
        if (worldBossData == null)
        {
            return;
        }
        mCurrentEffect = ResourceMgr.Instance.SpawnObject(worldBossData.SPOT_EFFECT);
        if (mCurrentEffect != null)
        {
            // The effect's render queue is adjusted against the isle's info widget, so it draws in
            // the right order relative to that UI.
            UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(SkyIsleInfo.Widget, mCurrentEffect);
        }
    }

    public override void StopEffect()
    {
        base.StopEffect();
        // Resetting the type to None makes LateUpdate skip positioning until an effect is played
        // again.
        ResourceMgr.Instance.DespawnObject(mCurrentEffect);
        mCurrentEffect = null;
        mCurrentEffectType = SkyIsleEffectType.None;

        // This stops every coroutine running on this component, including any that the base class
        // started.
        StopAllCoroutines();
    }
    public override void UpdateEffect()
    {
        base.UpdateEffect();

        WorldMapController controller = WorldMapController.Instance;
        // The effect is started only on the Main and SpotRoot views. On other views this method
        // does not stop an effect that is already running.
        bool isVisible = (controller.TargetType == WorldMapTargetType.Main ||
                          controller.TargetType == WorldMapTargetType.SpotRoot);
        if (isVisible)
        {            
            PlayEffect();
        }        
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        UpdateSpotId();

        Spot_Data openSpotData;
        bool result = GStageHelper.TryGetOpenSpotData(SpotId, out openSpotData);
        if (result)
        {
            string spotNameKr = GStageHelper.GetSpotName((int)openSpotData.ID);

            // The flag is cleared on every refresh, so it does not keep a stale true after the
            // spot's stage has been cleared.
            IsLastPlayableSpot = false;

            IsClearRequireStage = IsClearRequireStageBySpotData(openSpotData);
            if (IsClearRequireStage)
            {
                SetSkyisleDimmed(false);

                // For example, prerequisite cleared and spot uncleared gives a lit isle with
                // IsLastPlayableSpot true; a cleared spot gives false; an uncleared prerequisite
                // gives a dimmed isle with false.
                if (!Player.Instance.IsClearStageBySpot(SpotId))
                {
                    IsLastPlayableSpot = true;
                }
            } 
            else
            {
                SetSkyisleDimmed(true);
            }
            
            SkyIsleInfo.SetSubText(string.Empty, false);

            SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsNormalSpotEnable(SpotId));
            SkyIsleInfo.SetEventIcon(Player.Instance.HasOperationEventOfContent(new SpotContentInfo(StageType.SPOT, Player.Instance.Faction, SpotId)));            

            SkyIsleInfo.SetName(spotNameKr);

            // The name is white when unlocked and uses the disabled spot colour otherwise,
            // matching the dimming chosen above.
            Color nameColor = (IsClearRequireStage) ? Color.white : GUIColor.SkyIsle_Spot_Disable_NameColor;

            SetEnable(IsClearRequireStage, nameColor);

            Stage_Difficulty_Data differenct = GStageHelper.GetDifficultyData(WorldMapController.Instance.DifficultySpotData);            
            // The plate's name colour comes from the current difficulty's RGBA string, not from
            // the spot itself.
            SkyIsleInfo.NormalPlateRoot.SetNameColor(differenct.SYKISLE_COLOR.RgbaToColor());
                        
            // Guild data is shown only while monster invasion is unlocked: the ranked guild if
            // there is one, otherwise the generic occupation info.
            if (GContentLockHelper.GetContentsLockType(ContentsLock.MONSTER_INVASION) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            {
                BattleFieldRankGuildInfo rankGuildInfo = Player.Instance.GetBattleFieldRankGuildInfo(SpotIndex);
                if (rankGuildInfo != null)
                {
                    SkyIsleInfo.SetGuildInfo(rankGuildInfo);
                }
                else
                {
                    SkyIsleInfo.SetOccupyInfo();
                }
            }
        }         
    }

    protected override bool IsVisible()
    {
        // The isle counts as visible only on the SpotRoot view, although UpdateEffect also plays
        // its effect on the Main view.
        return WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot;
    }
    
    protected override bool UseLock()
    {
        return (IsClearRequireStage == false);
    }

    void LateUpdate()
    {
        // This early return leaves the effect's active state as it was, for example while the map
        // camera is missing.
        if (mCurrentEffectType == SkyIsleEffectType.None || mCurrentEffect == null || WorldMapController.Instance.WorldMapCamera == null)
        {
            return;
        }

        Vector3 pos;
        if (TryGet2DWorldPos(out pos))
        {
            mCurrentEffect.transform.position = pos;
        }         

        // The effect defaults to hidden and is shown only when the result page is closed, the isle
        // is in front of the camera and at least one cached renderer is visible.
        bool isScreenVisible = false;
        bool isResultPageOpen = M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Result);

        if (isResultPageOpen == false)
        {
            if (transform.IsFront(WorldMapController.Instance.WorldMapCameraTrans))
            {
                if (Renderers != null)
                {
                    for (int i = 0; i < Renderers.Length; ++i)
                    {
                        if (Renderers[i].isVisible)
                        {
                            isScreenVisible = true;
                            break;
                        }
                    }
                }
            }            
        }         

        // The active state is reapplied every frame, so the effect reappears as soon as the isle
        // comes back on screen.
        mCurrentEffect.SetActive(isScreenVisible);
    }
}
