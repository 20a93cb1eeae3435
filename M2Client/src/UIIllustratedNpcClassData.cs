/*
 * Shows an NPC illustration card. SetCharacterData stores the player, class enum and id, fills the
 * name, pooled slot, level, rank and role from the player's illustrate data, then shows or hides
 * the acquire stage button. The stored player is used for display, but the acquire check and click
 * read Player.Instance.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using M2;

public class UIIllustratedNpcClassData : UseUIPool
{
    UISlot mSlot;

    public GameObject SlotRoot;
    public UILabel Name;
    
    public UINpcRank NpcRack;
    public UILabel ClassRole;
    public UILabel Level;
    public UILabel EvaluationLabel;

    public UIEventListener AcquireStageListener;

    BasePlayer mPlayerData;
    BaseClassEnum mClassEnum;
    M2Int mId;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIIllustratedNpcClassData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    void Awake()
    {
        AcquireStageListener.onClick = OnClickAcquireStage;
    }

    public void SetCharacterData(BasePlayer playerData, BaseClassEnum classEnum, int id, bool useAcquireButton)
    {
        mPlayerData = playerData;
        mClassEnum = classEnum;
        // The stored id is read again by the acquire stage check and click.
        mId = id;
        
        // The UI is filled before the button's visibility is set, so UpdateAcquireStageButton
        // called afterwards sees the final state.
        UpdateUI();

        AcquireStageListener.gameObject.SetActive(useAcquireButton);
    }

    public void UpdateUI()
    {
        UpdateClassInfo();
    }

    public void UpdateClassInfo()
    {
        NpcIllustrateData illuData = mPlayerData.GetNpcIllustrateData(mId);

        // 캐릭터 명칭 설정 - Ex: 격전의 엘뤼앙
        string className = GClassHelper.GetNpcClassName(illuData);
        Name.text = className;

        Slot.SetClassByClassData(illuData);
        // The slot's level label is fixed at 1, while the level text below shows the real current
        // level.
        Slot.SetLabelLevel(1, true);

        // 레벨 설정
        int maxClassLevel = GM2DefineValue.GetMaxClassLevel(illuData.Grade);
        // The maximum level depends on the NPC's grade and is shown next to its current level.
        Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, illuData.Level, maxClassLevel);

        // 직급 설정
        ClassRole.text = string.Empty;

        NpcRack.gameObject.SetActive(true);
        NpcRack.SetRankWithoutCircle(illuData);

        // The width is set before UpdateRole writes the role text.
        ClassRole.width = 180;
        GClassHelper.UpdateRole(ClassRole, illuData.Role);
    }

    public void SetEvaluationLabel(string msg)
    {
        EvaluationLabel.text = msg;
    }

    public void UpdateAcquireStageButton()
    {
        // Does nothing while the button is hidden.
        if (AcquireStageListener.gameObject.activeSelf)
        {
            GUIHelper.UpdateButtonEnable(AcquireStageListener, IsAcquireStage());
        }
    }

    bool IsAcquireStage()
    {
        NpcIllustrateData illuData = Player.Instance.GetNpcIllustrateData(mId);
        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(illuData.ClassId);

        // The stage counts as reachable when either a drop stage or a drop string is set; only
        // both empty returns false.
        if (npcClassData.DROP_STAGE.IsNullOrEmtpyOrZero() && npcClassData.DROP_STRING.IsNullOrEmtpyOrZero())
        {
            return false;
        }

        return true;
    }

    void OnClickAcquireStage(GameObject obj)
    {
        NpcIllustrateData illuData = Player.Instance.GetNpcIllustrateData(mId);
        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(illuData.ClassId);
        GStageHelper.QuickMoveDropStage(npcClassData.DROP_STAGE, npcClassData.DROP_STRING);
    }
}
