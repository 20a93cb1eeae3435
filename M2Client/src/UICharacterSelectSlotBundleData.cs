/*
 * Shows one character entry in a selection list as a pooled slot with name, level, combat power
 * and type-dependent extras. SetNpcData and SetPcData each begin with Reset, then store the class
 * data, player and index. Only after that do they call the Update helpers, because those read
 * ClassData and mPlayerData. The slot widget is taken from UIMgr the first time Slot is read, and
 * released through UIMgr.FreePool when the object is disabled.
 */
using UnityEngine;
using M2Client;

public class UICharacterSelectSlotBundleData : MonoBehaviour, IUseUIPool
{
    /// <summary>
    /// Stays null until SetPool fills it by reference, so it must be read through Slot rather than
    /// directly.
    /// </summary>
    private UISlot mSlot;

    public Transform SlotRoot;
    public UILabel Name;
    public UILabel Level;
    public UISprite PcDeckIcon;
    public UINpcRank NpcRack;
    public UILabel CombatPower;
    public UIEventListener Listener;
    public UIIndicator Indicator;
    public UINpcCount NpcCount;

    //Variables
    [System.NonSerialized]
    public long DbId;
    [System.NonSerialized]
    public int Index;
    [System.NonSerialized]
    public BaseClassData ClassData;

    BasePlayer mPlayerData;

    //Properties
    public UISlot Slot  { 
        get 
        { 
            // Lazy creation lets callers use Slot without calling SetPool first; later reads reuse
            // the stored instance while mSlot stays non-null.
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot; 
        } 
    }

    public void SetPool()
    {
        // mSlot is passed by ref so UIMgr can assign it, and SetSlotsPostProcess is handed over as
        // the callback for the slot it supplies.
        UIMgr.Instance.SetPool(ref mSlot, this, SlotRoot, SetSlotsPostProcess);
    }

    private void SetSlotsPostProcess(UISlot slot)
    {
        slot.SetSize(100, 100);
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    private void OnDisable()
    {
        // Releasing on disable keeps hidden entries from holding pooled slots.
        FreePool();
    }

    void Awake()
    {
        Indicator.UpdateIndicatorPos(gameObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    public void SetNpcData(BaseClassData data, BasePlayer player, int index)
    {
        // Reset hides the deck icon, rank and count widgets, so an entry reused for another class
        // type does not keep the previous type's extras.
        Reset();

        ClassData = data;
        mPlayerData = player;
        Index = index;
        // ClassData must be non-null here, because DbId is copied from it.
        DbId = ClassData.DbId;

        Slot.SetClassByClassData(ClassData);
        Slot.SetProtect(ClassData.IsLock);
        UpdateName();
        UpdateLevel();
        UpdateSlotCenterLabel();

        // PC classes show the deck icon; NPC and storage show rank and count; soulstone does the
        // same and also hides the slot label. Any other enum value shows none of these, since
        // Reset left them hidden.
        switch (ClassData.ClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                {
                    UpdatePcDeckIcon();
                }
                break;

            case BaseClassEnum.NPC:
            case BaseClassEnum.NPCSTORAGE:
                {
                    UpdateNpcRank();
                    GUIHelper.SetNpcCount(NpcCount, ClassData, mPlayerData);
                }
                break;

            case BaseClassEnum.NPCSOULSTONE:
                {
                    GameObjectExt.SafeSetActive(Slot.Label, false);
                    UpdateNpcRank();
                    GUIHelper.SetNpcCount(NpcCount, ClassData, mPlayerData);
                }
                break;

        }

        // Unlike SetPcData, this formats the number even when combat power is zero.
        CombatPower.text = GUIHelper.GetLabelByNumberFormat(ClassData.GetCombatPower(), false);
    }

    public void SetPcData(int classId, BasePlayer player, int index = -1)
    {
        Reset();
        // An owned class uses the player's own data and real DbId. An unowned one gets a new
        // PcClassData built from the class id, with DbId 0.
        if (player.HasPcClassByClassId(classId))
        {
            mPlayerData = player;
            ClassData = mPlayerData.GetPcClassDataByClassId(classId);
            DbId = ClassData.DbId;
            Index = index;
        }
        else
        {
            Index = index;
            ClassData = new PcClassData(classId);
            mPlayerData = player;
            DbId = 0;
        }

        Slot.SetClassByClassData(ClassData);
        // The lock shows exactly when the player does not have the class.
        Slot.SetLock(!player.HasPcClassByClassId(classId));
        UpdateName();
        UpdateLevel();
        UpdatePcDeckIcon();
        // Zero or negative power shows the "none" text instead of a number. For example, an
        // unowned class whose data reports 0 shows that text.
        if (ClassData.GetCombatPower() > 0)
        {
            CombatPower.text = GUIHelper.GetLabelByNumberFormat(ClassData.GetCombatPower(), false);
        }
        else
        {
            CombatPower.text = M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT_NONE, StringType.UI);
        }
    }

    void Reset()
    {
        // -1 matches SetPcData's default index.
        Index = -1;
        ClassData = null;
        GameObjectExt.SafeSetActive(PcDeckIcon, false);
        GameObjectExt.SafeSetActive(NpcRack, false);
        GameObjectExt.SafeSetActive(NpcCount, false);

        GameObjectExt.SafeGetComponent<UIDragScrollView>(gameObject);
    }

    void UpdateName()
    {
        string name = string.Empty;
        // Enum values not listed leave the name empty.
        switch (ClassData.ClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                {
                    name = GClassHelper.GetPcClassName(ClassData.ClassId, mPlayerData.HasPcClassByClassId(ClassData.ClassId));
                }
                break;

            case BaseClassEnum.NPC:
            case BaseClassEnum.NPCSTORAGE:
            case BaseClassEnum.NPCSOULSTONE:
                {
                    name = GClassHelper.GetNpcClassName(ClassData);
                }
                break;
        }
        Name.text = name;
    }

    void UpdateLevel()
    {
        // The cap comes from the grade, so two classes at the same level can show different
        // maximums.
        int max = GM2DefineValue.GetMaxClassLevel((int)ClassData.Grade);
        Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, ClassData.Level, max);
    }

    void UpdateSlotCenterLabel()
    {
        string str = GUIHelper.GetClassCenterString(mPlayerData, ClassData);
        // When the helper returns nothing to show, the call is skipped and the slot keeps whatever
        // center text it had.
        if (!str.IsNullOrEmtpyOrZero())
        {
            Slot.SetCenterText(str);
        }   
    }

    void UpdateNpcRank()
    {
        GameObjectExt.SafeSetActive(NpcRack, true);
        // The as-cast yields null when ClassData is not an NpcClassBaseData.
        NpcRack.SetRankWithoutCircle(ClassData as NpcClassBaseData);
    }

    void UpdatePcDeckIcon()
    {
        GameObjectExt.SafeSetActive(PcDeckIcon, true);
        // The icon is looked up by DbId in the player's deck data; an unowned PC entry passes 0.
        GUIHelper.SetClassDeckIcon(PcDeckIcon, ClassData.DbId, mPlayerData.DeckData);
    }

    public void UpdateIndicator(bool enable)
    {
        UIIndicatorHelper.SafeSetVisible(Indicator, enable);
    }
}
