/*
 * Shows one of six tooltip widgets when a UI element is long-pressed and hides them on release.
 * Callers build a BaseToolTipData subclass whose Type picks a branch in OnPress. Each branch
 * resets the chosen widget's tweens, fills it from the payload or from table and player lookups,
 * activates it, and places it beside the pressed target with SetPositionByTarget, clamped inside
 * the panel. A widget counts as visible only when it is active and its rendered alpha is above
 * zero, so HideAllToolTip zeroes alpha as well. SetAlwaysShowToolTip stops a release from hiding
 * the shown tooltip.
 */
using System;
using UnityEngine;

public class M2ToolTip : MonoBehaviour
{
    /// <summary>
    /// Selects the handler in OnPress; several kinds share a widget: the four item kinds fill
    /// ItemInfo, SKILL and HONOR both use SkillInfo, and the PC and NPC kinds all fill ClassInfo.
    /// </summary>
    public enum ToolTipType
    {
        ITEM_DBID,
        ITEM_TABLEID,
        ITEM_TABLEID_FIRSTREWARD,
        EQUIP_DBID,
        SKILL,
        HONOR,
        PC_DBID,
        NPC_DBID,
        NPC_TABLEID,
        NPC_ILLUSTRATE_DATA,
        NPC_STORAGE_DATA,
        LAND_TABLEID,
        GOODS_TABLEID,
        NORMAL
    }

    /// <summary>
    /// Common payload for a press: Type routes it in OnPress, Target is the pressed object whose
    /// position and UIWidget place the tooltip, PlayerData is the source for lookups by database
    /// id, and PressState true means show while false means release.
    /// </summary>
    public class BaseToolTipData
    {
        public ToolTipType Type;
        public GameObject Target;
        public BasePlayer PlayerData;
        public bool PressState;

        public BaseToolTipData(ToolTipType type, GameObject target, BasePlayer playerData, bool pressState)
        {
            Type = type;
            Target = target;
            PlayerData = playerData;
            PressState = pressState;
        }
    }

    public class ItemDbIdData : BaseToolTipData
    {
        /// <summary>
        /// Only its ItemTableId is read when the tooltip is filled.
        /// </summary>
        public M2Client.EquipItem ItemData;

        public ItemDbIdData(GameObject target, BasePlayer playerData, M2Client.EquipItem itemData, bool pressState) : base(ToolTipType.ITEM_DBID,
            target, playerData, pressState)
        {
            ItemData = itemData;
        }
    }

    public class ItemTableIdData : BaseToolTipData
    {
        public int ItemTableId;
        public bool ShowGrade;
        public int Amount;

        /// <summary>
        /// type defaults to ITEM_TABLEID; passing ITEM_TABLEID_FIRSTREWARD sends the same payload
        /// to the first-reward description instead.
        /// </summary>
        public ItemTableIdData(GameObject target, BasePlayer playerData, int itemTableId, bool pressState,
            bool showGrade = true, int amount = 0, ToolTipType type = ToolTipType.ITEM_TABLEID) : base(type, target, playerData, pressState)
        {
            ItemTableId = itemTableId;
            ShowGrade = showGrade;
            Amount = amount;
        }
    }

    public class EquipDbIdData : BaseToolTipData
    {
        public M2Client.EquipItem EquipData;

        public EquipDbIdData(GameObject target, BasePlayer playerData, M2Client.EquipItem equipData, bool pressState) : base(ToolTipType.EQUIP_DBID,
            target, playerData, pressState)
        {
            EquipData = equipData;
        }
    }

    public class SkillInfoData : BaseToolTipData
    {
        public M2Client.SkillData SkillData;
        public bool UseSlot;

        /// <summary>
        /// Builds a SKILL payload; the whole object, UseSlot included, is handed to
        /// SkillInfo.SetSkillInfo.
        /// </summary>
        public SkillInfoData(GameObject target, BasePlayer playerData, M2Client.SkillData skillData, bool pressState, bool useSlot = false) : base(ToolTipType.SKILL,
            target, playerData, pressState)
        {
            SkillData = skillData;
            UseSlot = useSlot;
        }

        /// <summary>
        /// This overload makes an HONOR payload with no skill; OnPress then shows the honor buff
        /// summary and never reads SkillData.
        /// </summary>
        public SkillInfoData(GameObject target, BasePlayer playerData, bool pressState) : base(ToolTipType.HONOR,
            target, playerData, pressState)
        {
            SkillData = null;
            UseSlot = false;
        }
    }

    public class PcDbIdData : BaseToolTipData
    {
        public long PcDbId;
        public BaseClassEnum ClassEnum;

        public PcDbIdData(GameObject target, BasePlayer playerData, long pcDbId, bool pressState) : base(ToolTipType.PC_DBID,
            target, playerData, pressState)
        {
            PcDbId = pcDbId;
            // PC payloads always carry PCCLASS; OnPressPcByDbId resolves the class data through
            // PlayerData by PcDbId.
            ClassEnum = BaseClassEnum.PCCLASS;
        }
    }

    public class NpcDbIdData : BaseToolTipData
    {
        public long NpcDbId;
        public BaseClassEnum ClassEnum;

        /// <summary>
        /// The caller's classEnum picks the lookup in OnPressNpcByDbId: NPC reads class data,
        /// NPCSTORAGE reads storage data, both keyed by NpcDbId.
        /// </summary>
        public NpcDbIdData(GameObject target, BasePlayer playerData, long npcDbId, BaseClassEnum classEnum ,bool pressState) : base(ToolTipType.NPC_DBID,
            target, playerData, pressState)
        {
            NpcDbId = npcDbId;
            ClassEnum = classEnum;
        }
    }

    public class NpcStorageToolTipData : BaseToolTipData
    {
        public M2Client.NpcStorageData Data;
        public BaseClassEnum ClassEnum;

        /// <summary>
        /// Carries the storage record directly, so no lookup is needed; ClassEnum is fixed to
        /// NPCSTORAGE, which OnPressNpcByStorageData checks before filling ClassInfo.
        /// </summary>
        public NpcStorageToolTipData(GameObject target, BasePlayer playerData, M2Client.NpcStorageData npcStorageData ,bool pressState) : base(ToolTipType.NPC_STORAGE_DATA,
            target, playerData, pressState)
        {
            Data = npcStorageData;
            ClassEnum = BaseClassEnum.NPCSTORAGE;
        }
    }

    public class NpcTableIdData : BaseToolTipData
    {
        public int NpcTableId;
        public SytaVia.ClassAttribute NpcAttribude;

        /// <summary>
        /// classAttribute defaults to the cast of -1, which OnPressNpcByTableId treats as no
        /// attribute and leaves the slot as the table fill set it.
        /// </summary>
        public NpcTableIdData(GameObject target, BasePlayer playerData, int npcTableId, bool pressState, SytaVia.ClassAttribute classAttribute = (SytaVia.ClassAttribute)(- 1)) :
            base(ToolTipType.NPC_TABLEID, target, playerData, pressState)
        {
            NpcTableId = npcTableId;
            NpcAttribude = classAttribute;
        }
    }

    public class NpcIllustrateToolTipData : BaseToolTipData
    {
        public M2Client.NpcIllustrateData Data;
        public BaseClassEnum ClassEnum;

        /// <summary>
        /// Like the storage payload, the record is passed directly and ClassEnum is fixed to
        /// NPCILLUSTRATE for the handler's check.
        /// </summary>
        public NpcIllustrateToolTipData(GameObject target, BasePlayer playerData, M2Client.NpcIllustrateData data, bool pressState) 
            : base(ToolTipType.NPC_ILLUSTRATE_DATA, target, playerData, pressState)
        {
            Data = data;
            ClassEnum = BaseClassEnum.NPCILLUSTRATE;
        }
    }

    public class LandTableIdData : BaseToolTipData
    {
        public int LandTableId;

        public LandTableIdData(GameObject target, BasePlayer playerData, int landTableId, bool pressState) : base(ToolTipType.LAND_TABLEID,
            target, playerData, pressState)
        {
            LandTableId = landTableId;
        }
    }

    public class GoodsTableIdData : BaseToolTipData
    {
        public int ItemTableId;
        public int Amount;

        /// <summary>
        /// Goods keep their own table id and amount and reach GoodsInfo as the whole payload.
        /// </summary>
        public GoodsTableIdData(GameObject target, BasePlayer playerData, int itemTableId, int amount, bool pressState) : base(ToolTipType.GOODS_TABLEID,
            target, playerData, pressState)
        {
            ItemTableId = itemTableId;
            Amount = amount;
        }
    }

    /// <summary>
    /// 一般类型LongPress对应数据
    /// </summary>
    public class NormalToolTipData : BaseToolTipData
    {
        public string Title;
        public string Name;
        public string Desc;
        public string Icon;

        /// <summary>
        /// The four strings go as they are to NormalToolTipInfo.SetData; no table lookup happens.
        /// </summary>
        public NormalToolTipData(GameObject target, BasePlayer playerData,string title, string name ,string desc, string icon, bool pressState) : base (ToolTipType.NORMAL, target, playerData, pressState)
        {
            Title = title;
            Name = name;
            Desc = desc;
            Icon = icon;
        }
    }

    /// <summary>
    /// Panel supplies the window size that bounds tooltip placement; each widget below is used by
    /// one or more press types and must expose RootWidget.
    /// </summary>
    public UIPanel Panel;
    public UIItemInfo ItemInfo;
    public UISkillInfo SkillInfo;
    public UIClassInfo ClassInfo;
    public UILandInfoToolTip LandInfoToolTip;
    public UIGoodsInfo GoodsInfo;
    public UINormalToolTipInfo NormalToolTipInfo;

    /// <summary>
    /// Fetched from the parents on the first placement and kept after that.
    /// </summary>
    private UIRoot mUIRoot;

    /// <summary>
    /// When true, a release (PressState false) leaves the shown tooltip up.
    /// </summary>
    private bool mShowAlwaysShowToolTip = false;
    /// <summary>
    /// Checked before the tween setup in OnPress, which runs on every show press while this is
    /// false.
    /// </summary>
    private bool mInit = false;

    public void SetAlwaysShowToolTip(bool enable)
    {
        mShowAlwaysShowToolTip = enable;

        // Turning the mode off also closes a tooltip it kept open, since that tooltip's release
        // was already ignored.
        if (!enable && IsShowAnyToolTip())
        {
            HideAllToolTip();
        }
    }

    public bool IsShowAnyToolTip()
    {
        // A widget still at alpha 0 at the start of its fade is treated as hidden, even though it
        // is active.
        if ((ItemInfo.gameObject.activeSelf && ItemInfo.RootWidget.finalAlpha > 0.0f) ||
        (SkillInfo.gameObject.activeSelf && SkillInfo.RootWidget.finalAlpha > 0.0f) ||
        (ClassInfo.gameObject.activeSelf && ClassInfo.RootWidget.finalAlpha > 0.0f) ||
        (LandInfoToolTip.gameObject.activeSelf && LandInfoToolTip.RootWidget.finalAlpha > 0.0f) ||
        (GoodsInfo.gameObject.activeSelf && GoodsInfo.RootWidget.finalAlpha > 0.0f) ||
        (NormalToolTipInfo.gameObject.activeSelf && NormalToolTipInfo.RootWidget.finalAlpha > 0.0f))
        {
            return true;
        }

        return false;
    }

    public void HideAllToolTip()
    {
        ItemInfo.gameObject.SetActive(false);
        SkillInfo.gameObject.SetActive(false);
        ClassInfo.gameObject.SetActive(false);
        LandInfoToolTip.gameObject.SetActive(false);
        GoodsInfo.gameObject.SetActive(false);
        NormalToolTipInfo.gameObject.SetActive(false);

        // Alpha is zeroed too so IsShowAnyToolTip reads false and the next show fades in from
        // transparent.
        ItemInfo.RootWidget.alpha = 0.0f;
        SkillInfo.RootWidget.alpha = 0.0f;
        ClassInfo.RootWidget.alpha = 0.0f;
        LandInfoToolTip.RootWidget.alpha = 0.0f;
        GoodsInfo.RootWidget.alpha = 0.0f;
        NormalToolTipInfo.RootWidget.alpha = 0.0f;
    }

    public void OnPress(BaseToolTipData data)
    {
        // A press shows a tooltip; a release hides them all unless always-show mode is on.
        if (data.PressState)
        {
            if (!mInit)
            {
                // The fade length is the shared long-click setting scaled by 0.001, e.g. 500 gives
                // a duration of 0.5.
                float time = (int)M2SharedConfig.Instance.UI_LONG_CLICK_TIME * 0.001f;

                TweenAlpha alpha = ItemInfo.GetComponent<TweenAlpha>();
                if (alpha != null)
                {
                    alpha.duration = time;
                    // When the fade finishes the root widget's alpha is set to 1; the same is done
                    // for the other five widgets below.
                    alpha.SetOnFinishedAction(delegate() { ItemInfo.RootWidget.alpha = 1.0f; });
                }

                TweenAlpha alpha2 = SkillInfo.GetComponent<TweenAlpha>();
                if (alpha2 != null)
                {
                    alpha2.duration = time;
                    alpha2.SetOnFinishedAction(delegate() { SkillInfo.RootWidget.alpha = 1.0f; });
                }

                TweenAlpha alpha3 = ClassInfo.GetComponent<TweenAlpha>();
                if (alpha3 != null)
                {
                    alpha3.duration = time;
                    alpha3.SetOnFinishedAction(delegate() { ClassInfo.RootWidget.alpha = 1.0f; });
                }

                TweenAlpha alpha4 = LandInfoToolTip.GetComponent<TweenAlpha>();
                if (alpha4 != null)
                {
                    alpha4.duration = time;
                    alpha4.SetOnFinishedAction(delegate () { LandInfoToolTip.RootWidget.alpha = 1.0f; });
                }

                TweenAlpha alpha5 = GoodsInfo.GetComponent<TweenAlpha>();
                if (alpha5 != null)
                {
                    alpha5.duration = time;
                    alpha5.SetOnFinishedAction(delegate () { GoodsInfo.RootWidget.alpha = 1.0f; });
                }

                TweenAlpha alpha6 = NormalToolTipInfo.GetComponent<TweenAlpha>();
                if (alpha6 != null)
                {
                    alpha6.duration = time;
                    alpha6.SetOnFinishedAction(delegate () { NormalToolTipInfo.RootWidget.alpha = 1.0f; });
                }
            }
                    
            // Each case first resets the tweens of the widget it will use, then fills and
            // positions it; the data is downcast with as, so a Type that doesn't match the
            // subclass hands the handler null.
            switch (data.Type)
            {
                case ToolTipType.ITEM_DBID:
                    UITweenReset.Reset(ItemInfo.gameObject);
                    OnPressItemByItemDbId(data.Target, data as ItemDbIdData);
                    break;
                case ToolTipType.ITEM_TABLEID:
                    UITweenReset.Reset(ItemInfo.gameObject);
                    OnPressItemByItemTableId(data.Target, data as ItemTableIdData);
                    break;
                case ToolTipType.ITEM_TABLEID_FIRSTREWARD:
                    UITweenReset.Reset(ItemInfo.gameObject);
                    OnPressRewardItemByItemTableId(data.Target, data as ItemTableIdData);
                    break;
                case ToolTipType.EQUIP_DBID:
                    UITweenReset.Reset(ItemInfo.gameObject);
                    OnPressEquipByEquipDbData(data.Target, data as EquipDbIdData);
                    break;
                case ToolTipType.SKILL:
                    UITweenReset.Reset(SkillInfo.gameObject);
                    OnPressSkillInfo(data.Target, data as SkillInfoData);
                    break;
                case ToolTipType.HONOR:
                    UITweenReset.Reset(SkillInfo.gameObject);
                    OnPressHonorInfo(data.Target);
                    break;
                case ToolTipType.PC_DBID:
                    UITweenReset.Reset(ClassInfo.gameObject);
                    OnPressPcByDbId(data.Target, data as PcDbIdData);
                    break;
                case ToolTipType.NPC_DBID:
                    UITweenReset.Reset(ClassInfo.gameObject);
                    OnPressNpcByDbId(data.Target, data as NpcDbIdData);
                    break;
                case ToolTipType.NPC_STORAGE_DATA:
                    UITweenReset.Reset(ClassInfo.gameObject);
                    OnPressNpcByStorageData(data.Target, data as NpcStorageToolTipData);
                    break;
                case ToolTipType.NPC_TABLEID:
                    UITweenReset.Reset(ClassInfo.gameObject);
                    OnPressNpcByTableId(data.Target, data as NpcTableIdData);
                    break;
                case ToolTipType.NPC_ILLUSTRATE_DATA:
                    UITweenReset.Reset(ClassInfo.gameObject);
                    OnPressNpcByIllustrateData(data.Target, data as NpcIllustrateToolTipData);
                    break;
                case ToolTipType.LAND_TABLEID:
                    UITweenReset.Reset(LandInfoToolTip.gameObject);
                    OnPressLandByTableId(data.Target, data as LandTableIdData);
                    break;
                case ToolTipType.GOODS_TABLEID:
                    UITweenReset.Reset(GoodsInfo.gameObject);
                    OnPressGoodsByTableId(data.Target, data as GoodsTableIdData);
                    break;
                case ToolTipType.NORMAL:
                    UITweenReset.Reset(NormalToolTipInfo.gameObject);
                    OnPressNormalData(data.Target, data as NormalToolTipData);
                    break;
                default:
                    break;
            }    
        }
        else if (!mShowAlwaysShowToolTip)
        {
            if (IsShowAnyToolTip())
            {
                HideAllToolTip();
            }
        }        
    }

    /// <summary>
    /// Puts the widget beside target on the side facing the screen centre, then clamps it inside
    /// the panel, with 0 at the centre and the tooltip position taken as its centre. Example:
    /// window 1280 wide, tooltip 400 wide (half 200), target with Center pivot at x -300 and 100
    /// wide (half 50): x = -300 + 200 + 50 = -50; limits are ±(640 - 200) = ±440, so it stays at
    /// -50.
    /// </summary>
    private void SetPositionByTarget(UIWidget widget, GameObject target)
    {
        if (mUIRoot == null)
        {
            mUIRoot = GetComponentInParent<UIRoot>();
        }

        var self = widget.transform;

        var selfPos = Vector3.zero;

        var targetTrans = target.transform;
        var targetWidget = target.GetComponent<UIWidget>();
        // The target position is summed up to the UI root so it can be compared with the window
        // limits.
        var targetPos = GetUIPosition(targetTrans);

        var windowSize = Panel.GetWindowSize();
        var magicCorrect = 0.0f;
        var xLimit = (windowSize.x * 0.5f) - magicCorrect;
        var yLimit = (windowSize.y * 0.5f) - magicCorrect;

        var selfWidth = widget.width * 0.5f + magicCorrect;
        var selfHeight = widget.height * 0.5f + magicCorrect;

        var targetWidth = targetWidget.width * 0.5f + magicCorrect;

        // A target on the left half (x at most 0) gets the tooltip on its right. A left pivot
        // means the position is the target's left edge, so its full width (2 × half) is added; a
        // centred pivot adds half; a right pivot adds none. selfWidth then moves the tooltip's
        // centre out by half its own width.
        if (targetPos.x <= 0.0f)
        {
            var pivot = targetWidget.pivot;
            switch (pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.BottomLeft:
                    selfPos.x = targetPos.x + selfWidth + targetWidth * 2.0f;
                    break;
                case UIWidget.Pivot.Top:
                case UIWidget.Pivot.Center:
                case UIWidget.Pivot.Bottom:
                    selfPos.x = targetPos.x + selfWidth + targetWidth;
                    break;
                case UIWidget.Pivot.Right:
                case UIWidget.Pivot.TopRight:
                case UIWidget.Pivot.BottomRight:
                    selfPos.x = targetPos.x + selfWidth;
                    break;
                default:
                    break;
            }

            // Vertically the tooltip starts at the target's y and is only moved by the clamp
            // below.
            selfPos.y = targetPos.y;
        }
        else if (targetPos.x >= 0.0f)
        {
            switch (targetWidget.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.BottomLeft:
                    selfPos.x = targetPos.x - selfWidth;
                    break;
                case UIWidget.Pivot.Top:
                case UIWidget.Pivot.Center:
                case UIWidget.Pivot.Bottom:
                    selfPos.x = targetPos.x - selfWidth - targetWidth;
                    break;
                case UIWidget.Pivot.Right:
                case UIWidget.Pivot.TopRight:
                case UIWidget.Pivot.BottomRight:
                    selfPos.x = targetPos.x - selfWidth - targetWidth * 2.0f;
                    break;
                default:
                    break;
            }

            selfPos.y = targetPos.y;
        }

        // The clamp keeps the tooltip's edges within ±half the window; e.g. a 720-high window and
        // 300-high tooltip allow y up to 360 - 150 = 210, so a target at y 300 puts the tooltip at
        // 210.
        var left = selfPos.x < (-1.0f * xLimit) + selfWidth;
        var right = selfPos.x > xLimit - selfWidth;

        var up = selfPos.y > yLimit - selfHeight;
        var down = selfPos.y < (-1.0f * yLimit) + selfHeight;

        if (left)
        {
            selfPos.x = (-1.0f * xLimit) + selfWidth;
        }
        else if (right)
        {
            selfPos.x = xLimit - selfWidth;
        }

        if (up)
        {
            selfPos.y = yLimit - selfHeight;
        }
        else if (down)
        {
            selfPos.y = (-1.0f * yLimit) + selfHeight;
        }

        self.localPosition = selfPos;
    }

    /// <summary>
    /// Adds localPosition up the parent chain, stopping at the child of a UIRoot or at an object
    /// with no parent; parent scale and rotation are not applied.
    /// </summary>
    private Vector3 GetUIPosition(Transform trans)
    {
        var parent = trans.parent;
        if (parent == null)
            return trans.localPosition;

        var root = parent.GetComponent<UIRoot>();
        if (root == null)
             return trans.localPosition + GetUIPosition(parent);

        return trans.localPosition;
    }   

    private void OnPressItemByItemDbId(GameObject target, ItemDbIdData itemData)
    {
        ItemInfo.gameObject.SetActive(true);
        ItemInfo.SetEmpty();

        // The item is described by its table id alone, with amount 0; the id is cast to int.
        ItemInfo.SetItemDesc((int)itemData.ItemData.ItemTableId, 0, true, false, false);

        SetPositionByTarget(ItemInfo.RootWidget, target);
    }

    private void OnPressItemByItemTableId(GameObject target, ItemTableIdData data)
    {
        Item_Data dataByID = M2TableDB.Item.GetDataByID(data.ItemTableId);
        SytaVia.ItemCategory tEnum = M2EnumHelper.ToEnumFast<SytaVia.ItemCategory>(dataByID.CATEGORY, (SytaVia.ItemCategory)(-1));
        // SHAPE and Object items re-enter OnPress as an NPC tooltip for the class named by the
        // item's NAME or a land tooltip for the land of that NAME, which resets and fills
        // ClassInfo or LandInfoToolTip instead of ItemInfo.
        if (tEnum == SytaVia.ItemCategory.SHAPE)
        {
            NPC_Class_Data npcClassDataByNPCAppearanceID = M2TableDB.NPC_Class.GetDataByCLASS(dataByID.NAME);
            // Target, player and press state are carried over so placement and the show path match
            // the original press.
            NpcTableIdData npcID = new NpcTableIdData(data.Target, data.PlayerData, (int)npcClassDataByNPCAppearanceID.ID, data.PressState);
            OnPress(npcID);
        }
        else if (tEnum == SytaVia.ItemCategory.Object)
        {
            Land_Data landDataByNAME = M2TableDB.Land.GetDataByNAME(dataByID.NAME);
            LandTableIdData landID = new LandTableIdData(data.Target, data.PlayerData, (int)landDataByNAME.ID, data.PressState);
            OnPress(landID);
        }
        else
        {
            ItemInfo.gameObject.SetActive(true);
            ItemInfo.SetEmpty();
            ItemInfo.SetItemDesc(data.ItemTableId, data.Amount, true, false, false);
            SetPositionByTarget(ItemInfo.RootWidget, target);
        }
    }

    private void OnPressRewardItemByItemTableId(GameObject target, ItemTableIdData data)
    {
        ItemInfo.gameObject.SetActive(true);
        ItemInfo.SetEmpty();

        // First-reward items use their own description call with the given amount.
        ItemInfo.SetFirstRewardItemDesc(data.ItemTableId, data.Amount, true);

        SetPositionByTarget(ItemInfo.RootWidget, target);
    }

    private void OnPressEquipByEquipDbData(GameObject target, EquipDbIdData equipData)
    {
        ItemInfo.gameObject.SetActive(true);
        ItemInfo.SetEmpty();

        ItemInfo.SetEquipDesc(equipData.EquipData, true);

        // Ownership details are added only when PlayerData.IsMine() returns true.
        if (equipData.PlayerData.IsMine())
        {
            ItemInfo.SetEquipItemOnwer(equipData.EquipData);
        }

        SetPositionByTarget(ItemInfo.RootWidget, target);
    }

    private void OnPressSkillInfo(GameObject target, SkillInfoData skillData)
    {
        SkillInfo.gameObject.SetActive(true);
        SkillInfo.SetSkillInfo(skillData);

        SetPositionByTarget(SkillInfo.RootWidget, target);
    }

    private void OnPressHonorInfo(GameObject target)
    {
        SkillInfo.gameObject.SetActive(true);
        SkillInfo.SetHonorRepresentativeBuffInfo();

        SetPositionByTarget(SkillInfo.RootWidget, target);
    }

    private void OnPressPcByDbId(GameObject target, PcDbIdData pcData)
    {
        ClassInfo.gameObject.SetActive(true);
        // The PC class data comes from the player's records by database id; ClassInfo also gets
        // the player for the rest of its fill.
        var data = pcData.PlayerData.GetPcClassDataByDbId(pcData.PcDbId);
        ClassInfo.SetDataByPcDbId(data, pcData.PlayerData);

        SetPositionByTarget(ClassInfo.RootWidget, target);
    }

    private void OnPressNpcByDbId(GameObject target, NpcDbIdData npcData)
    {
        ClassInfo.gameObject.SetActive(true);
        // Only NPC and NPCSTORAGE select a lookup here; both results go to the same
        // SetDataByNpcData call.
        if (npcData.ClassEnum == BaseClassEnum.NPC)
        {
            var data = npcData.PlayerData.GetNpcClassData(npcData.NpcDbId);
            ClassInfo.SetDataByNpcData(data, npcData.PlayerData);
        }
        else if (npcData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            var data = npcData.PlayerData.GetNpcStorageData(npcData.NpcDbId);
            ClassInfo.SetDataByNpcData(data, npcData.PlayerData);
        }

        SetPositionByTarget(ClassInfo.RootWidget, target);
    }

    private void OnPressNpcByStorageData(GameObject target, NpcStorageToolTipData npcData)
    {
        ClassInfo.gameObject.SetActive(true);
        if (npcData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            ClassInfo.SetDataByNpcData(npcData.Data, npcData.PlayerData);
        }

        SetPositionByTarget(ClassInfo.RootWidget, target);
    }

    private void OnPressNpcByTableId(GameObject target, NpcTableIdData npcData)
    {
        ClassInfo.gameObject.SetActive(true);
        ClassInfo.SetDataByNpcTableId(npcData.NpcTableId);
        // The cast -1 is the no-attribute default from NpcTableIdData; any other value is applied
        // to the slot after the table fill.
        if (npcData.NpcAttribude != (SytaVia.ClassAttribute)(- 1))
		{
            ClassInfo.Slot.SetAttribute(npcData.NpcAttribude);
		}

        SetPositionByTarget(ClassInfo.RootWidget, target);
    }

    private void OnPressNpcByIllustrateData(GameObject target, NpcIllustrateToolTipData npcData)
    {
        ClassInfo.gameObject.SetActive(true);
        if (npcData.ClassEnum == BaseClassEnum.NPCILLUSTRATE)
        {
            ClassInfo.SetDataByNpcData(npcData.Data, npcData.PlayerData);
        }

        SetPositionByTarget(ClassInfo.RootWidget, target);
    }

    private void OnPressLandByTableId(GameObject target, LandTableIdData landData)
    {
        LandInfoToolTip.gameObject.SetActive(true);
        LandInfoToolTip.SetLandInfoToopTipData(landData.LandTableId);
        SetPositionByTarget(LandInfoToolTip.RootWidget, target);
    }

    private void OnPressGoodsByTableId(GameObject target, GoodsTableIdData goodsData)
    {
        // The goods widget is filled before it is activated, the reverse of the other handlers.
        GoodsInfo.SetGoodsInfoToopTipData(goodsData);
        GoodsInfo.gameObject.SetActive(true);
        SetPositionByTarget(GoodsInfo.RootWidget, target);
    }

    private void OnPressNormalData(GameObject target, NormalToolTipData normalData)
    {
        NormalToolTipInfo.gameObject.SetActive(true);
        NormalToolTipInfo.SetData(normalData.Title, normalData.Name, normalData.Desc, normalData.Icon);
        SetPositionByTarget(NormalToolTipInfo.RootWidget, target);
    }  
}
