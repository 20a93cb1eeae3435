/*
 * Binds a world-map sky isle to one of the player's land slots through LandIndex. It shows one
 * effect at a time (crack, event smoke or shield), chosen from the slot's land data. It fills the
 * info widget with name, timer and guild-help button, and updates them from server answers.
 * PlayEffect and StopEffect share mCurrentEffect and mCurrentEffectType. UpdateUI stores a
 * deadline and a full duration, then installs UpdateEventTime or UpdateHarvestTime as the timer
 * callback, and both read those two fields. When an event or a shield runs out, the land data is
 * reset and UpdateSkyIsle is called; LateUpdate keeps the live effect aimed or positioned each
 * frame.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using LandData = M2Client.LandData;

public class M2LandSkyIsle : M2SkyIsle
{
    /// <summary>
    /// Zero-based slot passed to Player.GetLandData; focus info shows it one-based, so slot 0 is
    /// sent as 1.
    /// </summary>
    public int LandIndex = 0;

    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.LandSkyIsle;
        }
    }

    /// <summary>
    /// Added to the effect's position: crack uses 25 units up from the isle, while event smoke uses
    /// zero and is added to the widget's world position every LateUpdate.
    /// </summary>
    private Vector3 mFxOffset = new Vector3(0, 0, 0);
    private GameObject mCurrentEffect;
    /// <summary>
    /// Effect that should be showing; StopEffect sets it to None. If PlayEffect finds land with no
    /// event and no running shield, this keeps whatever value it had.
    /// </summary>
    private SkyIsleEffectType mCurrentEffectType;
    /// <summary>
    /// Deadline the info timer counts toward: event expiry or production completion, set in
    /// UpdateUI.
    /// </summary>
    private DateTime mStandardTime;
    /// <summary>
    /// Full duration in seconds (table minutes × 60), used to turn the remaining time into a fill
    /// fraction; 0 makes the fraction fall back to 1.
    /// </summary>
    private float mCoolTime = 0;
    /// <summary>
    /// Last whole-second remainder drawn, so the timer bar and label only refresh when the second
    /// changes; UpdateUI sets it to 0 to force a redraw.
    /// </summary>
    private int mTimeDiffTotalSeconds = 0;
    /// <summary>
    /// Cached once in Init; LateUpdate checks their isVisible to decide whether event smoke is
    /// shown.
    /// </summary>
    private Renderer[] Renderers;

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);
        Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);

        Renderers = gameObject.GetComponentsInChildren<Renderer>();
    }

    /// <summary>
    /// Sets the general land focus first, then at most one more specific kind, checked in priority
    /// order: event, then harvest ready, then assemble ready.
    /// </summary>
    public override void SetFocusInfo()
    {
        base.SetFocusInfo();
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_LAND, (LandIndex + 1));

        LandData data = GetPlayerLandData();
        if (data != null)
        {
            if (data.HasLandEvent())
            {
                UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_LAND_WITH_LAND_EVENT, (LandIndex + 1));
            }
            else if (data.IsProduce())
            {
                UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_LAND_AVAILABLE_HARVEST, (LandIndex + 1));
            }
            else if (data.CanAssemble())
            {
                UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_LAND_AVAILABLE_ASSEMBLE, (LandIndex + 1));
            }
        }
    }

    /// <summary>
    /// Type priority: no land in the slot gives Crack, an active land event gives Event, and an
    /// unexpired shield gives Shield. If the type changed while an effect is alive, the old one is
    /// despawned first; a new one is spawned only when none is alive, so repeated calls with the
    /// same type keep the same object.
    /// </summary>
    public override void PlayEffect()
    {
        base.PlayEffect();

        SkyIsleEffectType prevEffectType = mCurrentEffectType;

        LandData data = GetPlayerLandData();
        if (data == null)
            mCurrentEffectType = SkyIsleEffectType.Crack;
        else if (data.HasLandEvent())
            mCurrentEffectType = SkyIsleEffectType.Event;
        else if (TimeUtil.GetCurrentDateTime() < data.ShieldFinishTime)
            mCurrentEffectType = SkyIsleEffectType.Shield;

        // StopEffect resets the type to None, so the new type is put back after it; the switch
        // below spawns the new one.
        if (prevEffectType != mCurrentEffectType && mCurrentEffect != null)
        {
            SkyIsleEffectType nextEffectType = mCurrentEffectType;
            StopEffect();
            mCurrentEffectType = nextEffectType;
        }

        // A failed spawn leaves mCurrentEffect null, so the next call tries again; None spawns
        // nothing.
        if (mCurrentEffect == null)
        {
            switch (mCurrentEffectType)
            {
                case SkyIsleEffectType.Crack:
                    PlayCrackEffect();
                    break;
                case SkyIsleEffectType.Event:
                    PlayEventEffect();
                    break;
                case SkyIsleEffectType.Shield:
                    PlayShieldEffect();
                    break;
            }
        }
    }

    /// <summary>
    /// Despawns the effect, sets the type to None and stops every coroutine started on this
    /// component.
    /// </summary>
    public override void StopEffect()
    {
        base.StopEffect();

        ResourceMgr.Instance.DespawnObject(mCurrentEffect);
        mCurrentEffect = null;
        mCurrentEffectType = SkyIsleEffectType.None;
        StopAllCoroutines();
    }

    /// <summary>
    /// The effect is refreshed only in the Main and LandRoot world-map views; other views leave the
    /// current effect as it is.
    /// </summary>
    public override void UpdateEffect()
    {
        base.UpdateEffect();

        bool isBaseAction = WorldMapController.Instance.TargetType == WorldMapTargetType.Main
            || WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot;
        if (isBaseAction)
            PlayEffect();
    }
    
    /// <summary>
    /// Order matters: the info is reset and the plate widget set before the visibility check, and
    /// outside LandRoot the info is hidden and nothing below runs, UpdateGuildHelp included.
    /// Visible slots fall into three cases: locked beyond the available count, empty but within it,
    /// or holding land with an event or harvest timer.
    /// </summary>
    public override void UpdateUI()
    {
        mTimeDiffTotalSeconds = 0;
        SkyIsleInfo.ResetInfo();

        SkyIsleInfo.TimeContentLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_TIMELEFT);

        base.UpdateUI();
        UpdatePlateWidget();

        if (!IsVisible())
        {
            SkyIsleInfo.SetActive(false);
            return;
        }

        SetFocusInfo();

        Player Data = Player.Instance;

        LandData land = Data.GetLandData(LandIndex);
        if (land == null)
        {
            SkyIsleInfo.CenterBtnRoot.SafeSetActive(false);
            SkyIsleInfo.BottomInfoRoot.SetActive(false);

            SkyIsleInfo.SetActive(true);

            // Slot beyond the unlocked count: the text and the tap dialog name the probe building
            // at the level this slot needs.
            if (LandIndex >= Data.GetAvailableLandMaxCount())
            {
                int reqLv = Data.GetProbeLevelOfLandSlot(LandIndex);
                Building_Data buildData = M2TableDB.Building.GetDataByNAME(BuildingCategory.PROBE.ToString());

                // When the looked-up row has ID 0, no text or listener is set.
                if (buildData.ID != 0)
                {
                    string buildingName = GBuildingHelper.GetBuildingFullName(buildData, reqLv);
                    string text = M2Util.OutputStringFormat(M2StrID.TEXT_NEED_SOMETHING, buildingName);
                    SkyIsleInfo.SetName(string.Empty);
                    SkyIsleInfo.SetSubText(text, GUIColor.SKyIsleInfo_Disable);
                    SkyIsleInfo.SetListener((GameObject go) =>
                    {
                        NotifyMgr.Instance.AddNotifyData(new SystemDialogData
                             (M2Util.OutputStringFormat
                                              (M2StrID.WORLDMAP_LAND_EMPTY_SLOT_PROBE_LEVEL, buildingName).ReplaceJosa()));
                });
                }
            }
            else
            {
                SkyIsleInfo.HideNameLabel();

                // Probe level 0 means no probe is built, so a tap asks for a level 1 probe; with
                // any probe built, a tap opens the search dialog.
                short probeLv = Player.Instance.GetBuildingLevel(BuildingCategory.PROBE);
                if (probeLv == 0)
                {
                    Building_Data buildData = M2TableDB.Building.GetDataByNAME(BuildingCategory.PROBE.ToString());
                    string buildingName = GBuildingHelper.GetBuildingFullName(buildData, 1);
                    SkyIsleInfo.SetListener((GameObject go) =>
                    {
                        NotifyMgr.Instance.AddNotifyData(new SystemDialogData
                          (M2Util.OutputStringFormat
                              (M2StrID.WORLDMAP_LAND_EMPTY_SLOT_PROBE_LEVEL, buildingName).ReplaceJosa()));
                });
                }
                else
                {
                    SkyIsleInfo.SetListener((GameObject go) =>
                    {
                        SystemDialogData.Create(M2StrID.WORLDMAP_LAND_SEARCH, DialogButtonType.ONE_BUTTON).Show();
                    });
                }

            }
        }
        else
        {
            Land_Data landData = M2TableDB.Land.GetDataByID(land.TableId);

            string landName = GLandHelper.GetName(landData);
            SkyIsleInfo.SetName(landName);

            if (land.HasLandEvent())
            {
                LandEventData landEventData = land.GetLandEventData();

                mStandardTime = landEventData.ExpiredTime;
                Land_Event_Type_Data landEventTypeData = M2TableDB.Land_Event_Type.GetDataByTYPE(landEventData.EventType.ToString());
                // Table minutes to seconds, e.g. EVENT_TIME 30 gives 1800f.
                mCoolTime = (int)landEventTypeData.EVENT_TIME * 60f;
                SkyIsleInfo.SetTimer(UpdateEventTime, true);
                SkyIsleInfo.SetIcon(UISkyIsleInfo.IconType.EVENT);

                string bottomInfo = M2Util.OutputStringFormat(M2StrID.SKYISLE_LANDEVENT_COUNT_INFO, landEventData.ClearCount, landEventData.GetMaxClearCount());
                SkyIsleInfo.SetBottomInfo(bottomInfo);

                // Called once now so the timer shows at once rather than waiting for the first
                // callback.
                UpdateEventTime();
            }
            else
            {
                // The harvest icon starts empty; UpdateHarvestTime swaps in the produce icon once
                // the deadline passes.
                SkyIsleInfo.SetIcon(UISkyIsleInfo.IconType.HARVEST_EMPTY);

                mStandardTime = land.ProduceCompleteTime;
                // COOL_TIME minutes to seconds; e.g. 60 gives 3600f.
                mCoolTime = (int)landData.COOL_TIME * 60f;
                SkyIsleInfo.SetTimer(UpdateHarvestTime, true);

                SkyIsleInfo.BottomInfoRoot.SetActive(false);
            }

            SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsSkyIsleLandEnable(LandIndex));
        }

        // Runs after the land-specific setup, so it can override the centre button and collider
        // that earlier steps set.
        UpdateGuildHelp();
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot;
    }

    /// <summary>
    /// Outside LandRoot only the main widget is shown. In LandRoot the plate and sub collider are
    /// shown too, and the centre button follows the land's IsCanAskHelp (hidden when the slot is
    /// empty).
    /// </summary>
    void UpdatePlateWidget()
    {
        if (WorldMapController.Instance.TargetType != WorldMapTargetType.LandRoot)
        {
            SkyIsleInfo.Widget.gameObject.SetActive(true);
            SkyIsleInfo.PlateWidget.gameObject.SetActive(false);
            SkyIsleInfo.SubCollider.gameObject.SetActive(false);
            SkyIsleInfo.CenterBtnRoot.gameObject.SetActive(false);
        }
        else
        {
            SkyIsleInfo.Widget.gameObject.SetActive(true);
            SkyIsleInfo.PlateWidget.gameObject.SetActive(true);
            SkyIsleInfo.SubCollider.gameObject.SetActive(true);

            LandData landData = GetPlayerLandData();

            if (landData != null)
                SkyIsleInfo.CenterBtnRoot.gameObject.SetActive(landData.IsCanAskHelp);
            else
                SkyIsleInfo.CenterBtnRoot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For land that IsProduceGuildHelp accepts for the player's guild position, the help-call
    /// button shows only while help can be asked, and the sub collider is enabled exactly when that
    /// button is hidden. Otherwise the button is hidden and the collider enabled; an empty slot
    /// changes nothing.
    /// </summary>
    private void UpdateGuildHelp()
    {
        Player player = Player.Instance;
        LandData land = player.GetLandData(LandIndex);

        if (land != null)
        {
            if (land.IsProduceGuildHelp(player.GuildPosition))
            {
                SkyIsleInfo.CenterBtnRoot.SafeSetActive(land.IsCanAskHelp);
                SkyIsleInfo.SubCollider.enabled = !land.IsCanAskHelp;

                if (land.IsCanAskHelp)
                {
                    SkyIsleInfo.CenterBtnImg.spriteName = "ICON_HELP_CALL";
                    SkyIsleInfo.CenterBtnListener.onClick = OnClickLandHelpRequest;
                }
            }
            else
            {
                SkyIsleInfo.CenterBtnRoot.SafeSetActive(false);
                SkyIsleInfo.SubCollider.enabled = true;
            }
        }
    }

    private void OnClickLandHelpRequest(GameObject obj)
    {
		Player player = Player.Instance;
        // Only master and vice master may send the request; the collider is turned off until the
        // answer arrives, and other positions get a dialog.
        if (player.GuildPosition == GuildPosition.VICEMASTER || player.GuildPosition == GuildPosition.MASTER)
        {
            SkyIsleInfo.SubCollider.enabled = false;

            CGAskHelpLandProduceReqPacket packet = new CGAskHelpLandProduceReqPacket();
            packet.LandIndex = LandIndex;

            GGameServer.Instance.Send(packet, HandlePacket);
        }
        else
            SystemDialogData.Create(M2StrID.HARVEST_HELP_NOT_GUILD).Show();
    }

    /// <summary>
    /// The answer carries a list of results; only the ask-help answer is handled, and other result
    /// ids are skipped.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < packet.ResultList.Count; i++)
        {
            PacketBase result = packet.ResultList[i];
            switch (result.PacketId)
            {
                case (int)CGPacketId.GC_AskHelpLandProduceAnsPacketId:
                    AskHelpLandProduceAnsPacketHandler(result);
                    break;
            }
        }
    }

    private void AskHelpLandProduceAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAskHelpLandProduceAnsPacket packet = recvedPacket as GCAskHelpLandProduceAnsPacket;

        // On success, IsCanAskHelp false means the request went out, so a message is shown; the
        // button and collider then follow the returned flag. A failed answer changes nothing.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (!packet.IsCanAskHelp)
            {
                NotifyMgr.Instance.AddNotifyData(new SystemMessageData(M2Util.OutputString(M2StrID.HARVEST_HELP_ASK), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL));
            }

            SkyIsleInfo.CenterBtnRoot.SafeSetActive(packet.IsCanAskHelp);
            SkyIsleInfo.SubCollider.enabled = !packet.IsCanAskHelp;
        }
    }

    public override void Update()
    {
        base.Update();
        // Shield expiry is polled every frame.
        UpdateShieldTime();
    }

    private void Awake()
    {
        // Handlers are registered per instance; the harvest answer handler ignores answers for
        // other slot indices.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_TakeLandProductAnsPacketId, TakeLandProductAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ResetTimeCountDataAnsPacketId, ResetTimeCountDataAnsPacketHandler);
    }
    
    private void PlayCrackEffect()
    {
        mFxOffset = new Vector3(0, 25, 0);
        mCurrentEffect = ResourceMgr.Instance.SpawnObject("OBJ_EFFECT@CRACK_MESH");

        if (mCurrentEffect == null)
            return;

        mCurrentEffect.transform.position = Tm.position + mFxOffset;
        var crackEffectScroll = mCurrentEffect.GetComponentInChildren<UVScroll>();
        // Per-spawn random horizontal scroll speed between -0.1 and -0.01, plus a random starting
        // offset.
        crackEffectScroll.Speed.x = UnityEngine.Random.Range(-0.01f, -0.1f);
        crackEffectScroll.Offset = new Vector2(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f));
    }

    private void PlayEventEffect()
    {
        mFxOffset = new Vector3(0, 0, 0);
        mCurrentEffect = ResourceMgr.Instance.SpawnObject("OBJ_EFFECT@EVENT_Smoke_UI");

        if (mCurrentEffect == null)
            return;

        UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(SkyIsleInfo.Widget, mCurrentEffect, true);
    }

    private void PlayShieldEffect()
    {
        mFxOffset = new Vector3(0, 0, 0);
        mCurrentEffect = ResourceMgr.Instance.SpawnObject("OBJ_EFFECT@SHIELD01");

        if (mCurrentEffect == null)
            return;

        // Box starts at the isle's own position and grows by each child renderer's world bounds;
        // the shield goes to its midpoint. E.g. min (-5,0,-5) and max (5,10,5) give centre
        // (0,5,0).
        Vector3 min = Tm.position;
        Vector3 max = Tm.position;
        Vector3 center = Tm.position;
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            min = Vector3.Min(min, renderer.bounds.min);
            max = Vector3.Max(max, renderer.bounds.max);
        }

        center = (min + max) * 0.5f;
        mCurrentEffect.transform.position = center;

        // Looked up by this GameObject's name.
        Effect_Shield_Scale_Data data = M2TableDB.Effect_Shield_Scale.GetDataByNAME(name);

        if (data != null)
        {
            // Table value × 0.001, e.g. 1500 gives scale 1.5.
            float scale = (int)data.SHIELDSCALE_SKYISLE * 0.001f;
            mCurrentEffect.transform.localScale = Vector3.one * scale;
        }
        else
        {
            // Without a table row the scale is the box diagonal: for the box above, √300 ≈ 17.3.
            float distance = Vector3.Distance(min, max);
            mCurrentEffect.transform.localScale = Vector3.one * distance;
        }
    }

    public override bool HasData()
    {
        LandData data = GetPlayerLandData();
        return !(data == null);
    }

    void LateUpdate()
    {
        // Help availability is rechecked every frame, before and apart from any effect handling.
        LandData land = Player.Instance.GetLandData(LandIndex);
        if (land != null)
            land.CheckIsCanHelp();

        if (mCurrentEffectType == SkyIsleEffectType.None || mCurrentEffect == null 
            || WorldMapController.Instance.WorldMapCamera == null)
            return;
        // Crack turns to face the camera. Event smoke follows the widget's world position and is
        // shown only when no battle-zone result page is open, the isle is in front of the camera
        // and at least one cached renderer is visible. Shield is left in place.
        switch (mCurrentEffectType)
        {
            case SkyIsleEffectType.Crack:
                mCurrentEffect.transform.LookAt(WorldMapController.Instance.WorldMapCameraTrans);
                break;
            case SkyIsleEffectType.Event:
                Vector3 nextPos;
                if (TryGet2DWorldPos(out nextPos))
                {
                    nextPos += mFxOffset;
                    mCurrentEffect.transform.position = nextPos;
                }

				bool activeNow = false;

				bool hasPageResult = M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Result);
                if (hasPageResult == false && (transform.IsFront(WorldMapController.Instance.WorldMapCameraTrans) && Renderers != null))
                {
					for (int i = 0; i < Renderers.Length; i++)
					{
						if (Renderers[i].isVisible)
						{
							activeNow = true;
							break;
						}
					}
                }

				mCurrentEffect.SetActive(activeNow);
                break;
            case SkyIsleEffectType.Shield:
                break;
        }
    }

    private void UpdateHarvestTime()
    {
        LandData landData = GetPlayerLandData();

        // No production left hides the timer.
        if (landData.RemainProduce == 0)
            SkyIsleInfo.HideTimer();
        else if (TimeUtil.GetCurrentDateTime() > mStandardTime)
        {
            ItemCategory itemCategory = landData.GetProduceItemCategory();
            string iconName = String.Empty;
			if (itemCategory == ItemCategory.FOOD)
				iconName = "ICON_ITEM@FOOD_01";
			else if (itemCategory == ItemCategory.RESOURCES)
				iconName = "ICON_ITEM@RESOURCES_01";
            
            SkyIsleInfo.SetHarvetstIcon(true, iconName);
            SkyIsleInfo.HideTimer();

            UpdateGuildHelp();
        }
        else
        {
            TimeSpan remainTime = TimeUtil.GetDiffRemainTime(mStandardTime);

            if (mTimeDiffTotalSeconds != (int)remainTime.TotalSeconds)
            {
                mTimeDiffTotalSeconds = (int)remainTime.TotalSeconds;

                // Fill counts up from elapsed time: with cool time 3600 and 900 s remaining, (3600
                // − 900) / 3600 = 0.75.
                float value = mCoolTime != 0 ? (mCoolTime - (float)remainTime.TotalSeconds) / mCoolTime : 1;
                SkyIsleInfo.SetTimerValue(value);
                SkyIsleInfo.SetTimerLabel(remainTime);
            }
        }
    }

    private void UpdateShieldTime()
    {
        LandData data = GetPlayerLandData();
        if (data != null)
        {
            // MinValue marks a slot with no shield; once a real finish time passes, the land state
            // is reset and the isle redrawn.
            if (TimeUtil.GetCurrentDateTime() > data.ShieldFinishTime && data.ShieldFinishTime != DateTime.MinValue)
            {
                data.ResetLandState();
                UpdateSkyIsle();
            }
        }
    }

    private void UpdateEventTime()
    {
        // On expiry the event is cleared and the isle redrawn before the shield is restarted.
        if (TimeUtil.GetCurrentDateTime() > mStandardTime)
        {
            LandData data = GetPlayerLandData();
            data.ClearLandEvent();
            UpdateSkyIsle();

            data.RestartLandShield();
        }
        else
        {
            TimeSpan remainTime = TimeUtil.GetDiffRemainTime(mStandardTime);

            if (mTimeDiffTotalSeconds != (int)remainTime.TotalSeconds)
            {
                mTimeDiffTotalSeconds = (int)remainTime.TotalSeconds;

                // Fill counts down from remaining time, unlike the harvest bar: 900 s left of 1800
                // gives 0.5.
                float value = mCoolTime != 0 ? (float)remainTime.TotalSeconds / mCoolTime : 1;
                SkyIsleInfo.SetTimerValue(value);
                SkyIsleInfo.SetTimerLabel(remainTime);
            }
        }
    }

    private LandData GetPlayerLandData()
    {
        return Player.Instance.GetLandData(LandIndex);
    }

    /// <summary>
    /// Builds a display copy from a mesh name: InitComponent runs but Init does not, so LandIndex
    /// stays 0 and no spawn-point placement happens. Returns null if instantiation fails.
    /// </summary>
    public static M2LandSkyIsle InstantiateForIcon(string meshName)
    {
        var gameObject = ResourceMgr.Instance.InstantiateObject(meshName);

        if (gameObject == null)
            return null;

        var skyIsle = gameObject.SafeGetComponent<M2LandSkyIsle>();

        skyIsle.InitComponent();

        GraphicUtil.SetMaskShader(skyIsle.gameObject, 0f);

        return skyIsle;
    }

    void ResetTimeCountDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetTimeCountDataAnsPacket packet = recvedPacket as GCResetTimeCountDataAnsPacket;

        // Only a LAND_HARVEST reset re-enables asking for help and refreshes the button; other
        // reset types are ignored.
        if (packet.Type == ResetTimeCountType.LAND_HARVEST)
        {
            LandData landData = GetPlayerLandData();
            if (landData != null)
            {
                landData.IsCanAskHelp = true;
                UpdateGuildHelp();
            }
        }
    }

    void TakeLandProductAnsPacketHandler(PacketBase recvedPacket)
    {
        GCTakeLandProductAnsPacket packet = recvedPacket as GCTakeLandProductAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (LandIndex != packet.Index)
                return;

            // Each category with a non-negative amount (0 included) shows gain text and flies an
            // effect from the isle to its top-bar point. A category with no top-bar point ends the
            // loop, so later categories are skipped.
            foreach (KeyValuePair<ItemCategory, int> item in packet.GainProduce)
            {
                ItemCategory category = item.Key;
                int amount = item.Value;

                if (amount < 0)
                    continue;

                SkyIsleInfo.SetGainText(amount);

                UIPoint topPoint = PageSystem.Instance.TopBar.Goods.GetPoint(category);

                if (topPoint == null)
                    break;

                UIGainGoodsEffect effect = null;
                UIMgr.Instance.SpawnGoodsResult(ref effect, this);

                Vector3 targetPos = topPoint.Texture.transform.position;
                GainGoodsEffectData data = new GainGoodsEffectData(category, Tm.position, targetPos, 0.3f, amount).SetMultiplyScale(1.5f);

                effect.SetGainGoodsResult(data);
            }
        }
    }
}
