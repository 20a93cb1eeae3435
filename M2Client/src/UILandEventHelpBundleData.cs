/*
 * Fills one land-event help row with owner info, target text, remaining time, clear count, an
 * entry-cost button and a boss icon in a pooled slot. SetLandEventData drives the work. It looks
 * up the land row by ID, finds its stage by the STAGE name, and loads that stage's spawn data to
 * decide whether the boss icon shows a monster or a gathering object. The slot is taken from the
 * UI pool on first access to Slot and returned by FreePool. Awake sets up the goods-point button
 * and its default label once.
 */
using UnityEngine;
using SytaVia;
using System;
using M2;

public class UILandEventHelpBundleData : UseUIPool
{
    UISlot mSlot;
    /// <summary>
    /// Pulls a slot from the pool under SlotRoot on first access, so the icon methods can use Slot
    /// without a separate SetPool call.
    /// </summary>
    public UISlot Slot {
        get {
            if (mSlot == null) {
                SetPool ();
            }

            return mSlot;
        }
    }

    public UIUserInfo UserInfo;

    public override void SetPool ()
    {
        UIMgr.Instance.SetPool<UISlot, UILandEventHelpBundleData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool ()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    public GameObject HelpRoot;
    public GameObject SlotRoot;

    public UILabel Target;
    public UILabel HelpCount;
    public UILabel RemainTime;

    public UIGoodsPointButton GoodsPoint;

    /// <summary>
    /// These values are kept out of Unity serialization; LandOwnerId and LandEventSequence hold
    /// whatever the last SetLandEventData call captured.
    /// </summary>
    [NonSerialized]
    public int Index;
    [NonSerialized]
    public long LandOwnerId;
    [NonSerialized]
    public long LandEventSequence;

    void Awake ()
    {
        GoodsPoint.Init (UIGoodsPointButton.LabelType.POINTLABEL);
        GoodsPoint.SetLabel (M2Util.OutputString (M2StrID.PVP_RESULT_NONE, StringType.UI));
    }

    public void SetLandEventData (M2Client.LandEventData landEventData)
    {
        LandOwnerId = landEventData.SimplePcData.Id;
        LandEventSequence = landEventData.GetLandEventSequence ();

        HelpRoot.SetActive (true);
        UserInfo.SetSimplePcData (landEventData.SimplePcData);

        M2Int landKey = landEventData.LandTableId;
        var landTableData = M2TableDB.Land.GetDataByID (landKey);
        var stageTableData = M2TableDB.Stage.GetDataByNAME (landTableData.STAGE);
        // The cost is computed for a LAND stage of the player's own faction, using the stage ID
        // reached through the land's STAGE name.
        GoodsPoint.Point.SetEnterStageCost (new StageContentInfo (StageType.LAND, Player.Instance.Faction, stageTableData.ID), true);
        GoodsPoint.Point.SafeSetActive (true);
        SetEventBossIcon (landEventData);

        Target.text = M2Util.OutputString (M2StrID.LANDEVENT_ATTACK, StringType.UI);
        RemainTime.gameObject.SetActive (true);
        RemainTime.text = GUIHelper.GetTimeString_Remain (landEventData.ExpiredTime);
        HelpCount.text = M2Util.OutputStringFormat (M2StrID.LANDEVENT_HELP_CLEAR_COUNT, landEventData.ClearCount, landEventData.GetMaxClearCount ());
        // The indicator shows only while this event's sequence is absent from the player's list of
        // entered land events.
        GoodsPoint.SetIndicator (!Player.Instance.LandEventEnterLandSequenceList.Contains (landEventData.LandEventSequence));
    }

    public void SetOnClickLandEventListener (UIEventListener.VoidDelegate onClickListener)
    {
        GoodsPoint.SetOnClickEventListener (onClickListener);
    }

    void SetEventBossIcon (M2Client.LandEventData landEventData)
    {
        // Event types other than NORMAL and ADVANCE stay NONE and are passed on as NONE.
        SpawnEventType spawnEventType = SpawnEventType.NONE;

        switch (landEventData.EventType) {
        case LandEventStageType.NORMAL:
            spawnEventType = SpawnEventType.LAND_EVENT_NORMAL;
            break;

        case LandEventStageType.ADVANCE:
            spawnEventType = SpawnEventType.LAND_EVENT_ADVANCE;
            break;
        }

        var bossMonsterName = GStageHelper.GetLandEventBossMonsterTableNameId (spawnEventType, landEventData.LandTableId, landEventData.EventLevel);
        var landTableData = M2TableDB.Land.GetDataByID (landEventData.LandTableId);
        var stageTableData = M2TableDB.Stage.GetDataByNAME (landTableData.STAGE);
        var spawnData = ResourceMgr.LoadSpawnData (stageTableData.SPAWN);
        // Without spawn data the lookup chain is logged and the slot is reset with no icon.
        if (spawnData == null) {
            Debug.LogErrorFormat ("landTableId - {0}, landTableData.STAGE - {1} stageName - {2}", landEventData.LandTableId, landTableData.STAGE, stageTableData.NAME);
            SetBossGatheringIcon (null);
            return;
        }
        SpawnEventData bossSpawnEvendData = spawnData.GetBossSpawnEventData (spawnEventType);

        // A MONSTER boss event shows the monster with its level, grade, role and attribute. Any
        // other kind is shown as a gathering object under the same name. If there is no boss
        // event, the slot is just reset.
        if (bossSpawnEvendData != null) {
            if (bossSpawnEvendData.Kind == SpawnEventKind.MONSTER) {
                SetBossMonsterIcon (bossMonsterName);
            } else {
                SetBossGatheringIcon (bossMonsterName);
            }
        } else {
            SetBossGatheringIcon (null);
        }
    }

    void SetBossMonsterIcon (string monsterName)
    {
        Slot.ResetSlot ();
        if (!string.IsNullOrEmpty (monsterName)) {
            Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME (monsterName);
            if (monsterData != null) {
                Slot.SetIconWithoutMask (monsterData.ICON);
                Slot.SetLabelLevel (monsterData.LEVEL);
                Slot.SetGrade (monsterData.GRADE);
                Slot.SetRole (M2Util.GetClassRole (monsterData.CLASS_TYPE));
                // An empty or zero ATTRIBUTE means no attribute; otherwise the attribute row's
                // ATTRIBUTE_TYPE text is converted to ClassAttribute, with NONE as the default
                // argument.
                if (!monsterData.ATTRIBUTE.IsNullOrEmtpyOrZero ()) {
                    Attribute_Data data = M2TableDB.Attribute.GetDataByNAME (monsterData.ATTRIBUTE);
                    Slot.SetAttribute (M2EnumHelper.ToEnumFast (data.ATTRIBUTE_TYPE, ClassAttribute.NONE));
                } else {
                    Slot.SetAttribute (ClassAttribute.NONE);
                }
                return;
            }
        }

        // Reached when the name is empty or not in the monster table; the slot stays reset. The
        // message says the name is not in the monster table.
        Debug.LogErrorFormat ("몬스터 테이블에 없는 Name 입니다. : {0}", monsterName);
    }

    void SetBossGatheringIcon (string gatheringName)
    {
        Slot.ResetSlot ();
        // An empty or zero name leaves the slot reset with no icon.
        if (!gatheringName.IsNullOrEmtpyOrZero ()) {
            Gathering_Data gatheringData = M2TableDB.Gathering.GetDataByNAME (gatheringName);

            Slot.SetIconWithoutMask (gatheringData.ICON);
            Slot.SetName (M2Util.OutputString (gatheringData.STRING, StringType.NORMAL));
        }
    }
}
