/*
 * Shows another player in the outpost, built from a RenderInfo. SetRenderInfo sets the key and
 * name, rebuilds customization and equipment parts, spawns the balloon, name and emoticon UI,
 * places or walks the character to its position, and then chooses between the VIP banner and the
 * honor title. Later position updates go through SetDestination. Emotion actions hide weapons,
 * show or hide wings with an effect depending on the motion type, and play an outpost motion. Any
 * movement cancels a running emotion, and leaving an emotion puts the wings back and resets the
 * animation. The VIP banner is spawned lazily and despawned on OnDespawn or when the level drops
 * to 0.
 */
using M2Client;
using SytaVia;

public class M2OutpostRemotePlayer : M2CharacterBase
{
    private UIUserVipBanner mVipBanner = null;
    public int VipLevel { get; private set; }
    public int HonorTitle { get; private set; }

    /// <summary>
    /// Filled through the out parameter of SetPartsBySimpleBattleObjItemInfo and then passed to
    /// SetWingVisible.
    /// </summary>
    public bool HasWing;

    public M2OutpostRemotePlayer()
    {
        
    }

    public override M2ObjectType Type { get { return M2ObjectType.OutpostPlayer; } }

    public override void InitComponent()
    {
        base.InitComponent();

        DisplayMaxDistance = (int)M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_OUTPOST_CHARACTER;

        MoveSystem.Speed = 4.5f;

        // 네비게이션 메시를 통과할 수 있도록 기본보다 낮은 값을 설정한다.
        MoveSystem.Agent.obstacleAvoidanceType = UnityEngine.AI.ObstacleAvoidanceType.NoObstacleAvoidance;
        MoveSystem.Agent.avoidancePriority = 99;

        MoveSystem.FixedAvoidance = true;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();

        UIMgr.DespawnUIObject(ref mVipBanner);
    }

    public override void SetCombatType(SytaVia.CombatType combatType)
    {
        CombatType = combatType;
        AnimSystem.InitAnimationControllerUI(BasicForm, combatType, CharacterAnimationType.LOBBY_PC);
        UpdateHeight();
    }

    public void SetRenderInfo(SytaVia.RenderInfo renderInfo, bool init)
    {
		// The key's index slot holds the class id.
		SetObjectKey(StageObjectKind.OutPostPlayer, renderInfo.PcId, renderInfo.ClassId);

        ObjectName = renderInfo.Name;

        // 타계정은 PC CLASS가 옷과 악세사리를 입히기 때문 캔버스 데이터를 받음
        var data = new CharacterCustomizeData(renderInfo.CustomizeData);
        data.Gender = renderInfo.Gender;

        PartsSystem.Reset();
        PartsSystem.SetCustomizeData(data);

        // 무기 장착을 위해 가장 먼저 실행시켜야 함
        SetPartsByPcClassId(renderInfo.ClassId, null, true);

        // 빈 파츠를 남기지 않기 위해서 자기 자신과 갱신시킨다.
        SetPartsBySimpleBattleObjItemInfo(renderInfo.ClassId, renderInfo.EquipList, out HasWing);

        // Wings start hidden with no transition. They appear only during high-numbered emotion
        // motions.
        PartsSystem.SetWingVisible(false, 0.0f, HasWing);

		CharacterInfo.SetColliderLayer (SceneLayer.Friend);

        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
        UIMgr.Instance.SpawnEmoticon(ref mEmoticon, this);

        if(init)
        {
            // Placement uses the combined active state of the unit root and this object.
            bool isActive = WorldMgr.Instance.UnitRoot.gameObject.activeSelf && gameObject.activeSelf;
            WorldMgr.PlaceOnGround(gameObject, renderInfo.Position.ToVector3(), 1.0f, isActive);
        }
        else
            MoveSystem.SetDestination(renderInfo.Position.ToVector3(), MoveSyncType.SpeedLimitted);

        VipLevel = renderInfo.VipLevel;
        HonorTitle = renderInfo.SelectedHonorTitle;
        // A positive honor title takes precedence. Otherwise the title is cleared, and the banner
        // follows VipLevel, so VIP level 0 despawns it.
        if(HonorTitle > 0)
        {
            // VIP가 존재하면 호칭을 숨겼기 때문에 VIP 0레벨로 Lock을 해제한다.
            SetVipBanner(0);
            SetHonorTitle(GItemHelper.GetHonorTitleByItmeTable(HonorTitle));
        }
        else
        {
            SetVipBanner(VipLevel);
            SetHonorTitle(string.Empty);
        }
    }

    public void SetDestination(UnityEngine.Vector3 pos, bool isMove)
    {
        // When isMove is false, the transform is set directly and the move system is bypassed.
        if(isMove)
        {
            MoveSystem.SetDestination(pos, MoveSyncType.SpeedLimitted);
        }
        else
        {
            this.transform.position = pos;
        }
    }

    protected override void OnMoveStateChanged(MoveState prevState, MoveState state)
    {
        base.OnMoveStateChanged(prevState, state);

        // Every move state except None cancels an ongoing emotion, so walking interrupts emotes.
        if (state != MoveState.None && ActionSystem.State == ActionState.Emotion)
        {
            ActionSystem.CancelAction(ActionSystem.State);
        }
    }

    protected override void OnActionStateChanged(ActionState prevState, ActionState state)
    {
        // The state being left is handled before the state being entered. For Emotion to Emotion,
        // both switches run: the old emoticon and balloon stop, the wings are restored, and then
        // the new motion starts.
        switch (prevState)
        {
            case ActionState.None: break;

            case ActionState.Emotion:
                if (state == ActionState.Emotion)
                {
                    mEmoticon.SafeSetActive(false);
                    UIBalloonDialog.StopBalloonDialog(BalloonDialog);
                }

                if (PartsSystem.OriginWingVisibility)
                {
					PartsSystem.SetWingVisible(false, 0.2f, false);

                    // 날개 이펙트
					M2Client.PcClassData pcClassData = Player.Instance.GetDeckMainPcClassData();
					var attrType = Player.Instance.GetPcClassAttributeTypeByClassId(pcClassData.ClassId);

                    if (Visible)
                    {
						if(attrType == ClassAttribute.WATER) {
							Fx.CreateAndPlay("ETC_FX@Wing_OFF2", Tm, FxUsage.StageEtc);
						} else {
							Fx.CreateAndPlay("ETC_FX@Wing_OFF3", Tm, FxUsage.StageEtc);
						}
                    }
                }

                AnimSystem.ResetAnimation();
                break;
        }

        switch (state)
        {
            case ActionState.None: break;
                
            case ActionState.Emotion:
                PartsSystem.HideWeapons();

                // 날개 이펙트
				M2Client.PcClassData pcClassData1 = Player.Instance.GetDeckMainPcClassData();
				var attrType1 = Player.Instance.GetPcClassAttributeTypeByClassId(pcClassData1.ClassId);

                // Motion types above 1000 show the wings if they are not visible by default. Other
                // motion types hide them if they are. Effects play only while the character is
                // Visible.
                if ((int)OutpostMotionType > 1000)
                {
                    if (PartsSystem.OriginWingVisibility == false)
                    {
						PartsSystem.SetWingVisible(true, 0.2f, false);

                        if (Visible)
                        {
							if(attrType1 == ClassAttribute.WATER) {
								Fx.CreateAndPlay("ETC_FX@Wing_ON", Tm, FxUsage.StageEtc);
							} else {
								Fx.CreateAndPlay("ETC_FX@Wing_ON_2", Tm, FxUsage.StageEtc);
							}
                        }
                    }
                }
                else if (PartsSystem.OriginWingVisibility)
                {
					PartsSystem.SetWingVisible(false, 0.2f, false);

                    if (Visible)
                    {
						if(attrType1 == ClassAttribute.WATER) {
							Fx.CreateAndPlay("ETC_FX@Wing_OFF2", Tm, FxUsage.StageEtc);
						} else {
							Fx.CreateAndPlay("ETC_FX@Wing_OFF3", Tm, FxUsage.StageEtc);
						}
                    }
                }

                AnimSystem.StartLobbyOutpostMotion(OutpostMotionType);
                break;
        }
    }

    private void SetVipBanner(int vipLevel)
    {
        if(vipLevel > 0)
        {
            if(mVipBanner == null)
                UIMgr.Instance.SpawnUserVipBanner(ref mVipBanner, this);

            // The second argument tells the banner whether a name label exists.
            mVipBanner.SetVipBanner(vipLevel, mNameLabel == null ? false : true);
        }
        else
            UIMgr.DespawnUIObject(ref mVipBanner);
    }
}
