/*
 * Drives a pooled slot widget that shows either a character class (PC, NPC, friend, NPC storage,
 * soul stone, illustrated NPC) or an item, using an icon, background, outlines, grade badge, text
 * labels and small decorations. Most SetClassBy* and SetItemBy* entry points call ResetSlot first,
 * then look up table rows in M2TableDB and apply icon, grade, level or amount label, attribute and
 * role, and background. They also record SlotType and the matching id property. Size changes go
 * through SetSize, which reapplies anchors, collider size and the grade and center label scaling
 * measured against the 86-unit default. InitSlot sets the base look, ResetSlot clears the content
 * state, and FreeSlot drops texture references.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;
using EquipItem = M2Client.EquipItem;
using SimplePcData = M2Client.SimplePcData;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UISlot : UIPoolObject
{
    /// <summary>
    /// Its width and height are the source for the collider size and for the GradeRoot and
    /// CenterLabelRoot scale, so change size through SetSize rather than on the widget directly.
    /// </summary>
    public UIWidget     RootWidget;
    public UISprite     Background;
    public UITexture    Icon;
    public UISprite     Convex;
	public UISprite		OutlineDefault;
    public UISprite     OutlineProtect;
    public UISprite     OutlineSelect;
    public GameObject   GradeRoot;
    public UILabel      Label;
    public UISprite     Dimmed;
    public UIIndicator  Indicator;
    public UIEventListener  Listener;
    /// <summary>
    /// Each content setter assigns this, and ResetSlot returns it to NONE; callers can read it to
    /// tell what the slot currently shows.
    /// </summary>
    public UISlotType   SlotType;

	public UILabel      BreakLimitCount;

    public GameObject   CheckObj;
	public GameObject	ExpireTimeObj;

    public UITweenStarter  TweenStarter;

    // class slot
    public UIClassAttributeRole AttributeRole;
    public GameObject   IconLock;
    public GameObject   Death;
    public GameObject   CenterLabelRoot;
    public UILabel      CenterLabel;
    public UILabel      Name;
    public GameObject   SoulStone;
    public UITexture    SetEffectIcon;

    /// <summary>
    /// Only the id that matches the current content is assigned; ResetSlotClass sets all six back
    /// to 0, so a zero value means the slot is not showing that kind of content.
    /// </summary>
    public int      PcClassId   { get; private set; }
    public long     NpcDbId     { get; private set; }
    public long     FriendPcDbId    { get; private set; }
    public long     NpcStorageDbId  { get; private set; }
    public int      NpcSoulStoneItemTableId  { get; private set; }
    public int      NpcIllustrateClassId  { get; private set; }

    /// <summary>
    /// Not serialized, so it is never saved with the prefab; SetClassBySimpleData and
    /// SetTownBattlePlunderItemByPlunderInfo set it, and ResetSlot does not clear it.
    /// </summary>
    [NonSerialized]
    public long Key;
    // slot class

    public enum UISlotType
    {
        NONE = 0,

        PC = 1,
        NPC,
        FRIEND,
        NPC_STORAGE,
        NPC_SOULSTONE,
        NPC_ILLUSTRATE,

        ITEM,
        EQUIP_ITEM,
        CLEAR = 9,
        ETC = 10,
        TYPE_1 = 11,
    }



    /// <summary>
    /// Reads the OutlineSelect object's active state, which SetSelect and HideOutLine control.
    /// </summary>
    public bool IsSelcted
    {
        get { return OutlineSelect.gameObject.activeSelf; }
    }

    public bool IsDimmed
    {
        get { return Dimmed.gameObject.activeSelf; }
    }

    /// <summary>
    /// Places the indicator inside the root widget's bounds once when the component wakes.
    /// </summary>
    void Awake()
    {
        Indicator.UpdateIndicatorPos(RootWidget.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetSizeDefault()
    {
        SetSize(86, 86);
        SetColliderSize();
    }

    /// <summary>
    /// Skips all work when the size is unchanged, so repeated calls with the same numbers do not
    /// re-anchor or rescale.
    /// </summary>
    public void SetSize(int width, int height)
    {
        if (RootWidget.width != width || RootWidget.height != height)
        {
            RootWidget.width = width;
            RootWidget.height = height;
			AnchorsController.SetAnchors (this);
            SetColliderSize();
            SetGradeRootScale();
            SetCenterLabelRootScale();
        }
	}

    //--------------------------------
    // etc deco
    //--------------------------------
    public void SetCheck(bool use)
    {
        CheckObj.SafeSetActive(use);
    }

    public void SetExpireTime(bool use)
    {
        ExpireTimeObj.SafeSetActive(use);
    }


    //--------------------------------
    // layout size
    //--------------------------------
    public void SetSize(UIWidget widget)
    {
        RootWidget.width = widget.width;
        RootWidget.height = widget.height;

        AnchorsController.SetAnchors (this); 
        SetColliderSize();
        SetGradeRootScale();
        SetCenterLabelRootScale();
    }

    /// <summary>
    /// Runs only when the root widget reports a box collider; the two-argument Vector3 leaves the
    /// collider depth at 0, and a missing BoxCollider component is ignored.
    /// </summary>
    public void SetColliderSize()
    {
        if (RootWidget.hasBoxCollider)
        {
            var comp = GetComponent<Collider>() as BoxCollider;
            if (comp == null)
                return;

            comp.size = new Vector3(RootWidget.width, RootWidget.height);
        }
    }
    /// <summary>
    /// Scales the grade badge relative to the 86 by 86 default size: a 129 by 129 slot gives a
    /// scale of 1.5 on both axes, and 86 by 86 gives 1.
    /// </summary>
    public void SetGradeRootScale()
    {
        int width = RootWidget.width;
        int height = RootWidget.height;

        GradeRoot.transform.localScale = new Vector3((float)width / 86f,
                                                     (float)height / 86f,
                                                     1.0f);
    }

    /// <summary>
    /// Uses the same 86-unit ratio as the grade root so the center label grows and shrinks with the
    /// slot.
    /// </summary>
    public void SetCenterLabelRootScale()
    {
        int width = RootWidget.width;
        int height = RootWidget.height;

        CenterLabelRoot.transform.localScale = new Vector3((float)width / 86f,
                                                           (float)height / 86f,
                                                           1.0f);

    }


    //--------------------------------
    // default
    //--------------------------------

    public void InitSlot()
    {
        SetSizeDefault();

        SetBackgroundDefault();
        SetOutilneDefault();

        SetDimmedColor(255, 255, 255);

		SetBoxColliderDefault ();
        SetCheck(false);

        SetExpireTime(false);

    }

    public void ResetSlot()
    {
        // The shader is restored before the icon is cleared so the empty icon uses the normal
        // texture shader.
        ResetIconShader();
        SetIconWithoutMask(string.Empty);
        // SetIconWithoutMask turns Convex off, so it is switched back on here to make an empty
        // slot show it.
        SetConvex(true);
        
        SetSelect(false);
        SetCheck(false);
        SetExpireTime(false);
        SetSelectColorDefault();

        SetProtect(false);

        SetGrade(0);
        SetLabel(string.Empty, false);
        ResetLabelDeco(false);
        SetLabelColor(Color.white);
		SetBreakLimitCount (0);

        SetDimmed(false);

		SetIndicator (false);

        // ResetSlotClass also sets SlotType to NONE; the assignment below repeats it after both
        // reset helpers have run.
        ResetSlotItem();
        ResetSlotClass();

        SlotType = UISlotType.NONE;
        // Runs last, after every visual has been returned to its reset state.
        TweenStarter.Init(this);
    }

	/// <summary>
	/// Releases both texture references so these widgets no longer hold the loaded icons.
	/// </summary>
	public void FreeSlot()
	{
		Icon.mainTexture = null;
		SetEffectIcon.mainTexture = null;
	}

	/// <summary>
	/// A count of 3 produces "[b]+3[/b]"; zero or a negative count clears the text instead of
	/// showing "+0".
	/// </summary>
	public void SetBreakLimitCount(int count)
	{
		if (count <= 0) 
		{
			BreakLimitCount.text = string.Empty;
			return;
		}
		
		BreakLimitCount.text = string.Format("[b]+{0}[/b]", count);
	}

    /// <summary>
    /// Enabled by default; does nothing when the object has no BoxCollider.
    /// </summary>
    public void SetBoxColliderDefault(bool enable = true)
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = enable;
        };
    }



    // BackGround
    public void SetBackgroundDefault()
    {
        Background.alpha = 1f;
        SetBackground("ICON_BG_N_01");
    }
	public void SetBackgroundDisable()
	{
		Background.alpha = 1f;
		SetBackground("ICON_SLOT_DISABLE_01");


	}

    public void SetBackgroundAlpha(float value)
    {
        Background.alpha = value;
    }

    public void SetBackground(string spriteName)
    {
        Background.spriteName = spriteName;
    }

    // Icon
    void ResetIconShader()
    {
        Icon.shader = GUIHelper.GetTextureNormalShader();
    }
    /// <summary>
    /// When StringExt.IsNullOrEmtpyOrZero rejects the path, no texture is loaded and the icon is
    /// set to null.
    /// </summary>
    public void SetIconWithoutMask(string iconPath)
    {
        Texture iconTexture = null;
        if (!StringExt.IsNullOrEmtpyOrZero(iconPath))
        {
            iconTexture = ResourceMgr.LoadTexture(iconPath);
        }

        SetIconWithoutMask(iconTexture);
    }

    public void SetRandomIconWithoutMask()
    {
        Texture iconTexture = ResourceMgr.LoadTexture("ICON_ITEM@RANDOM_001");

        SetIconWithoutMask(iconTexture); 
    }

    /// <summary>
    /// Every icon set through this path also clears the material and hides Convex.
    /// </summary>
    public void SetIconWithoutMask(Texture texture)
    {
        Icon.mainTexture = texture;
        Icon.material = null;
        SetConvex(false);
    }

    /// <summary>
    /// The default and thick frames draw at depth 5, while the fragment frame below uses depth 1.
    /// </summary>
    public void SetOutilneDefault()
    {
        OutlineDefault.depth = 5;
        SetOutline("ICON_FRAME_N_01");
    }
    public void SetOutlineFragment()
    {
        OutlineDefault.depth = 1;
        SetOutline("IMG_SLOT_BG_002");
    }
    public void SetOutlineThick()
    {
        OutlineDefault.depth = 5;
        SetOutline("BUTTON_SKILL_FRAME_001");
    }
    void SetOutline(string spriteName)
    {
        OutlineDefault.spriteName = spriteName;
    }
    /// <summary>
    /// The default and selected outlines are kept mutually exclusive; HideOutLine hides both, and a
    /// later SetSelect call shows one of them again.
    /// </summary>
    public void SetSelect(bool enable)
    {
        OutlineDefault.gameObject.SetActive(!enable);
        OutlineSelect.gameObject.SetActive(enable);
    }

	public void HideOutLine()
	{
		OutlineDefault.gameObject.SetActive(false);
		OutlineSelect.gameObject.SetActive(false);
	}

    public void SetSelectColorDefault()
    {
        SetSelectColor(new Color32(255, 255, 255, 255));
    }

    /// <summary>
    /// Tints the select outline for the guild-share look; SetSelectColorDefault restores white.
    /// </summary>
    public void SetSelectColorGuildShare()
    {
        SetSelectColor(new Color32(255, 232, 57, 255));
    }

    void SetSelectColor(Color color)
    {
        OutlineSelect.color = color;
    }

    public void SetProtect(bool enable)
    {
        OutlineProtect.gameObject.SetActive(enable);
    }

    /// <summary>
    /// A grade of 0 or less hides the badge; positive grades are handed to GUIHelper.UpdateGrade
    /// along with GradeRoot.
    /// </summary>
    public void SetGrade(int grade)
    {
        if (grade > 0)
        {
            GUIHelper.UpdateGrade(GradeRoot, grade);
        }
        else
        {
            GradeRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule as the int overload, using the grade read from the object; a grade of 0 or less
    /// hides the badge.
    /// </summary>
    public void SetGrade(IGrade grade)
    {
        if ((int)grade.GetGrade() > 0)
        {
            GUIHelper.UpdateGrade(GradeRoot, grade);
        }
        else
        {
            GradeRoot.SetActive(false);
        }
    }

    //
    // class, item - level, grade
    //
    public void SetLabelLevelByClass(BaseClassData data)
    {
        // Every class kind other than PCCLASS is treated as an NPC when the max experience is
        // looked up.
        SetLabelLevelByClass(data.Level, data.Exp, data.Grade, data.BaseGrade, (data.ClassEnum != BaseClassEnum.PCCLASS));
    }

    /// <summary>
    /// Shows the MAX label only when exp is positive, the level has reached the class cap for the
    /// grade, and exp has reached the cap for that level (NPC caps also depend on base grade). For
    /// example, at the cap level with exp 0 the plain "Lv" label is shown.
    /// </summary>
    public void SetLabelLevelByClass(int level, int exp, int grade, int baseGrade, bool isNpc)
    {
        bool isMaxLevel = false;
        if (
            exp > 0 && 
            level >= GM2DefineValue.GetMaxClassLevel(grade))
        {
            if (isNpc)
            {
                isMaxLevel = exp >= GM2DefineValue.GetMaxNpcClassExp(level, baseGrade);
            }
            else
            {
                isMaxLevel = exp >= GM2DefineValue.GetMaxPcClassExp(level);
            }
            
        }

        if (isMaxLevel)
        {
            SetMaxLevelDeco();
            SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_LV_CUR_MAX_ICON), false);
        }
        else
        {
            SetLabelLevel(level);
        }
    }

    /// <summary>
    /// Items have no experience, so reaching the max item level for the grade is enough to show the
    /// MAX label.
    /// </summary>
    public void SetLabelLevelByEquipItem(int level, int grade)
    {
        bool isMaxLevel = false;
        if (level >= GM2DefineValue.GetMaxItemLevel(grade))
        {
            isMaxLevel = true;
        }

        if (isMaxLevel)
        {
            SetMaxLevelDeco();
            SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_LV_CUR_MAX_ICON), false);
        }
        else
        {
            SetLabelLevel(level);
        }
    }

    /// <summary>
    /// Levels below 1 hide the label; passing false keeps a font size set earlier, while the
    /// gradient and color are still cleared.
    /// </summary>
    public void SetLabelLevel(int level, bool ResetFontSize = true)
    {
        if (level >= 1)
        {
            ResetLabelDeco(ResetFontSize);
            SetLabel(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_ICON, level), false);
        }
        else
        {
            SetLabel(string.Empty, false);
        }
    }
    /// <summary>
    /// The VIP text replaces any level text, because both go through the same Label.
    /// </summary>
    void SetLabelVipLevel(int level)
    {
        if (level >= 1)
        {
            SetLabel(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_VIP_LV_CUR_ICON, level), false);
        }
        else
        {
            SetLabel(string.Empty, false);
        }
    }

    /// <summary>
    /// Empty or null text hides the label object; isAmount picks the bold amount format and
    /// otherwise the plain bold format.
    /// </summary>
    void SetLabel(string text, bool isAmount)
    {
        if (!string.IsNullOrEmpty(text))
        {
            Label.gameObject.SetActive(true);
            if (isAmount)
                Label.text = M2Util.OutputStringFormat(M2StrID.BOLD_AMOUNT_TEXT, text);
            else
                Label.text = M2Util.OutputStringFormat(M2StrID.BOLD_TEXT, text);
        }
        else
        {
            Label.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Undoes SetMaxLevelDeco, switching off the gradient and returning to white with font size 20.
    /// </summary>
    void ResetLabelDeco(bool ResetFontSize = true)
    {
        if (ResetFontSize)
            Label.fontSize = 20;
        Label.applyGradient = false;
        Label.color = Color.white;
    }

    /// <summary>
    /// Uses a smaller font and a gradient so the MAX text stands out; ResetLabelDeco reverts it.
    /// </summary>
    void SetMaxLevelDeco()
    {
        
        Label.fontSize = 18;
        Label.applyGradient = true;
        Label.gradientTop = Color.white;
        Label.gradientBottom = GUIColor.MAXLEVEL_SLOT_GRADIENT_BOTTOM_COLOR;
        Label.color = GUIColor.MAXLEVEL_SLOT_COLOR;
    }
    public void SetLabelColor(Color color)
    {
        Label.color = color;
    }

    public void SetDimmed(bool enable)
    {
        Dimmed.gameObject.SetActive(enable);
    }
    /// <summary>
    /// Alpha defaults to fully opaque; color and visibility are set separately, so SetDimmed only
    /// toggles the object.
    /// </summary>
    public void SetDimmedColor(byte r, byte g, byte b, byte a = 255)
    {
        Dimmed.color = new Color32(r, g, b, a);
    }

	public void SetIndicator(bool enable)
	{
        UIIndicatorHelper.SafeSetVisible( Indicator, enable );
	}

    // 
    // class
    //
    void ResetSlotClass()
    {
        // Clears every id so a reused slot cannot keep the previous content's id.
        PcClassId = 0;
        NpcDbId = 0;
        NpcStorageDbId = 0;
        FriendPcDbId = 0;
        NpcSoulStoneItemTableId = 0;
        NpcIllustrateClassId = 0;

        HideAttributeRole();
        SetLock(false);
        SetDeath(false);
        SetCenterText(string.Empty);
        SetName(string.Empty);
        // The name object is left active with empty text, because SetName always activates it.
        SetNameColor(GUIColor.ClassIcon_Name);

        HideSoulStoneAmount();

        SlotType = UISlotType.NONE;
    }

    /// <summary>
    /// A null argument leaves the icon untouched; a ClassId of 0 or less clears it.
    /// </summary>
    void SetNpcIconByNpcClassData(NpcClassBaseData npcData)
    {
        if (npcData == null)
        {
            return;
        }

        if (npcData.ClassId > 0)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
            SetIconWithoutMask(npcClassData.ICON);
        }
        else
        {
            SetIconWithoutMask(string.Empty);
        }
    }

    void SetConvex(bool enable)
    {
        Convex.gameObject.SetActive(enable);
    }

    public void SetAttributeAndRole(ClassAttribute type, ClassRole role)
    {
        SetAttribute(type);
        SetRole(role);
    }


    public void SetAttribute(ClassAttribute type)
    {
        AttributeRole.gameObject.SetActive(true);

        AttributeRole.SetAttribute(type);
    }

    public void SetAttributeBackground(ClassAttribute type)
    {
    }

    public void SetRole(ClassRole role)
    {
        AttributeRole.SetRole(role);
    }

    public void HideAttributeRole()
    {
        AttributeRole.gameObject.SetActive(false);
    }

    /// <summary>
    /// The lock icon and Convex are toggled in opposite directions.
    /// </summary>
    public void SetLock(bool enable)
    {
        IconLock.SetActive(enable);
        SetConvex(!enable);
    }

    public void SetDeath(bool enable)
    {
        Death.SetActive(enable);
    }

    /// <summary>
    /// Empty text hides the whole center label root; otherwise the color is reapplied before the
    /// text is shown.
    /// </summary>
    public void SetCenterText(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            CenterLabel.color = GUIColor.Class_Icon_Center_Label;
            CenterLabel.text = text;
            CenterLabelRoot.SetActive(true);
        }
        else
        {
            CenterLabelRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Always activates the name object, even for empty text.
    /// </summary>
    public void SetName(string name)
    {
        Name.gameObject.SetActive(true);
        Name.text = name;
    }

    public void SetNameColor(Color color)
    {
        Name.color = color;
    }

    //---------------------
    // for Npc SoulStone
    //---------------------
    public void HideSoulStoneAmount()
    {
        SoulStone.SafeSetActive(false);
    }

    //---------------------
    // SetClassData -> pcClassId, isNpc
    //---------------------
    public void SetClassByPcClassId(int classId, ClassAttribute attribute)
    {
        ResetSlot();

        PcClassId = classId;
        SlotType = UISlotType.PC;

        PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classId);
        SetIconWithoutMask(data.ICON);
        SetGrade(data.BASE_GRADE);
        SetAttribute(attribute);
        SetRole(GClassHelper.GetPcClassRole(classId));
    }

    /// <summary>
    /// Grade and level come from the caller rather than the table; the role is looked up from the
    /// stored PcClassId.
    /// </summary>
    public void SetClassByPcClassId(int classId, byte grade, int level, ClassAttribute attribute)
    {
        ResetSlot();

        PcClassId = classId;
        SlotType = UISlotType.PC;

        PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classId);
        SetIconWithoutMask(data.ICON);
        SetGrade(grade);
        SetLabelLevel(level);
        SetAttribute(attribute);
        SetRole(GClassHelper.GetPcClassRole(PcClassId));
    }

    /// <summary>
    /// Same as the overload above, plus the rebirth count shown as the "+N" break-limit text.
    /// </summary>
    public void SetClassByPcClassId(int classId, byte grade, int level, int rebirth, ClassAttribute attribute)
    {
        ResetSlot();

        PcClassId = classId;
        SlotType = UISlotType.PC;

        PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classId);
        SetIconWithoutMask(data.ICON);
        SetGrade(grade);
        SetLabelLevel(level);
        SetAttribute(attribute);
        SetRole(GClassHelper.GetPcClassRole(PcClassId));

        SetBreakLimitCount(rebirth);
    }

    /// <summary>
    /// The id and type are stored before the lookup, so an unknown friend leaves a reset slot that
    /// still reports FRIEND and keeps the id.
    /// </summary>
    public void SetClassByFriendDbId(long friendPcDbId)
    {
        ResetSlot();
        FriendPcDbId = friendPcDbId;
        SlotType = UISlotType.FRIEND;
        SimplePcData data = Player.Instance.GetFriendDataByDbId(FriendPcDbId);
        if (data == null)
        {
            return;
        }

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(data.RepresentClassId);
        SetIconWithoutMask(classData.ICON);
        SetGrade(data.RepresentClassGrade);
        SetLabelLevel(data.RepresentClassLevel);
        SetAttribute(data.RepresentClassAttribute);
        SetRole(GClassHelper.GetPcClassRole(data.RepresentClassId));

        SetBreakLimitCount(data.RepresentClassRebirth);
    }
    
    /// <summary>
    /// Reads everything from the passed data and does not set FriendPcDbId.
    /// </summary>
    public void SetClassByFriendData(PpcClassData data)
    {
        ResetSlot();
        SlotType = UISlotType.FRIEND;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(data.ClassId);
        SetIconWithoutMask(classData.ICON);
        SetGrade(data);
        SetLabelLevelByClass(data);
        SetAttribute(data.Attribute);
        SetRole(data.Role);

        SetBreakLimitCount(data.GetRebirthCount());
    }

    /// <summary>
    /// Shows a tutorial character without storing a PcClassId; the class row is found by class name
    /// rather than by id.
    /// </summary>
    public void SetClassByPcTutorialData(Tutorial_Character_Data data, ClassAttribute attribute)
    {
        ResetSlot();
        SlotType = UISlotType.PC;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByCLASS(data.PC_CLASS);
        SetIconWithoutMask(classData.ICON);
        SetAttribute(attribute);
        SetRole(GClassHelper.GetPcClassRole((int)classData.ID));
        SetGrade(data.GRADE);
        SetLabelLevel(data.LEVEL);

    }

    public void SetClassByNpcTutorialData(Tutorial_Character_Data data)
    {
        ResetSlot();
        SlotType = UISlotType.NPC;

        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByCLASS(data.NPC_CLASS);
        if (classData != null)
        {
            SetIconWithoutMask(classData.ICON);
        }
        else
        {
            SetIconWithoutMask(string.Empty);
        }

        SetAttribute(GClassHelper.GetNpcClassAttribute((int)classData.ID));
        SetRole(GClassHelper.GetNpcClassRole((int)classData.ID));
        SetGrade(data.GRADE);
        SetLabelLevel(data.LEVEL);
        SetNpcRankBackground(classData.RANK);
    }

    /// <summary>
    /// No attribute is applied, so the attribute and role widget stays hidden from the ResetSlot
    /// call while the role is still written.
    /// </summary>
    public void SetClassByTinyPcClassInfo(TinyPartyPcClassInfo tinyPcClassInfo)
    {
        ResetSlot();
        SlotType = UISlotType.PC;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(tinyPcClassInfo.TableId);
        SetIconWithoutMask(classData.ICON);
        SetRole(GClassHelper.GetPcClassRole((int)classData.ID));
        SetGrade(tinyPcClassInfo.Grade);
        SetLabelLevel(tinyPcClassInfo.Level);

        SetBreakLimitCount(tinyPcClassInfo.Rebirth);
    }


    /// <summary>
    /// Builds the slot from class data, then replaces the level label with the VIP label when isVip
    /// is set.
    /// </summary>
    public void SetClassByClassDataVip(BaseClassData classData, int level, bool isVip)
    {
        SetClassByClassData(classData);
        if (isVip)
        {
            SetLabelVipLevel(level);
        }
    }

    /// <summary>
    /// Forces the attribute to the enum's zero value and stores the class id in Key.
    /// </summary>
    public void SetClassBySimpleData(BaseClassData classData)
    {
        SetClassByClassData(classData);
        SetAttribute((SytaVia.ClassAttribute)0);
        Key = classData.ClassId;
    }

    //---------------------
    // SetClassData -> classData
    //---------------------
    public void SetClassByClassData(BaseClassData classData)
    {
        ResetSlot();

        if (classData == null)
            return;

        switch (classData.ClassEnum)
        {
            case BaseClassEnum.NPC: 
                SlotType = UISlotType.NPC;
                SetNpcData(classData as NpcClassData);
                break;
            case BaseClassEnum.NPCSTORAGE:
                SlotType = UISlotType.NPC_STORAGE;
                SetNpcStorageData(classData as NpcStorageData);
                break;
            case BaseClassEnum.NPCSOULSTONE:
                SlotType = UISlotType.NPC_SOULSTONE;
                SetNpcSoulStoneData(classData as NpcSoulStoneData);
                break;
            case BaseClassEnum.NPCILLUSTRATE:
                SlotType = UISlotType.NPC_ILLUSTRATE;
                SetNpcIllustrateData(classData as NpcIllustrateData);
                break;
            case BaseClassEnum.PCCLASS: 
                SlotType = UISlotType.PC;
                SetPcClassData(classData as PcClassBaseData);
                break;
            default:
                SlotType = UISlotType.NONE;
                Debug.LogErrorFormat("SetClassData error - don`t exsit type{0}", classData.ClassEnum);
                break;
        }
    }

    /// <summary>
    /// Shows level, break-limit count and rank background from the NPC class table row, and stores
    /// the NPC's DbId.
    /// </summary>
    void SetNpcData(NpcClassData npcClassData)
    {
        NpcDbId = npcClassData.DbId;

        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);

        SetNpcIconByNpcClassData(npcClassData);
        SetGrade(npcClassData);
        SetLabelLevelByClass(npcClassData);
        SetAttribute(npcClassData.Attribute);
        SetRole(npcClassData.Role);
        SetBreakLimitCount(npcClassData.GetBreakLimitLevel());
        SetNpcRankBackground(classData.RANK);
    }

    /// <summary>
    /// Storage NPCs get icon, grade, attribute, role and rank background, but no level label or
    /// break-limit count.
    /// </summary>
    void SetNpcStorageData(NpcStorageData npcStorageClassData)
    {
        NpcStorageDbId = npcStorageClassData.DbId;

        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(npcStorageClassData.ClassId);

        SetNpcIconByNpcClassData(npcStorageClassData);
        SetGrade(npcStorageClassData);
        SetAttribute(npcStorageClassData.Attribute);
        SetRole(npcStorageClassData.Role);

        SetNpcRankBackground(classData.RANK);
    }

    void SetNpcSoulStoneData(NpcSoulStoneData npcSoulStoneClassData)
    {
        // Resolves the displayed NPC in a chain: item row, then cube row by item NAME, then NPC
        // class by the cube's SOULSTONE_REWARD.
        NpcSoulStoneItemTableId = npcSoulStoneClassData.ItemTableData.ID;
        Item_Data itemTableData = M2TableDB.Item.GetDataByID(NpcSoulStoneItemTableId);
        Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);
        NPC_Class_Data npcData = M2TableDB.NPC_Class.GetDataByCLASS(cubeData.SOULSTONE_REWARD);

        SoulStone.SafeSetActive(true);

        SetNpcIconByNpcClassData(npcSoulStoneClassData);
        SetGrade(npcSoulStoneClassData);
        SetAttributeAndRole(npcData.ATTRIBUTE.ToEnumFast<ClassAttribute>(ClassAttribute.NONE), GClassHelper.GetNpcClassRole((int)npcData.ID));
        SetAttributeBackground(npcData.ATTRIBUTE.ToEnumFast<ClassAttribute>(ClassAttribute.NONE));
        // The soul stone amount goes in the label through the amount format, so an amount below 1
        // hides it.
        SetLabelAmount(npcSoulStoneClassData.Amount);
        SetNpcRankBackground(npcData.RANK);
    }

    /// <summary>
    /// Stores the illustrated class id and shows no level label.
    /// </summary>
    void SetNpcIllustrateData(NpcIllustrateData npcIllustrateData)
    {
        NpcIllustrateClassId = npcIllustrateData.ClassId;
        SetNpcIconByNpcClassData(npcIllustrateData);
        SetGrade(npcIllustrateData);
        SetAttribute(npcIllustrateData.Attribute);
        SetRole(npcIllustrateData.Role);
        
        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(npcIllustrateData.ClassId);
        SetNpcRankBackground(classData.RANK);
    }

    void SetPcClassData(PcClassBaseData pcClassData)
    {
        PcClassId = pcClassData.ClassId;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);
        SetIconWithoutMask(classData.ICON);
        SetGrade(pcClassData);
        SetLabelLevelByClass(pcClassData);
        SetAttribute(pcClassData.Attribute);
        SetRole(GClassHelper.GetPcClassRole(PcClassId));

        SetBreakLimitCount(pcClassData.GetRebirthCount());
    }

    /// <summary>
    /// The rank string is parsed into NPC_RANK, falling back to A when it does not match.
    /// </summary>
    public void SetNpcRankBackground(string npcRank)
    {
        GUIHelper.UpdateBackgroundByNpcRank(Background, npcRank.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A));
    }

    //
    // item
    //
    void ResetSlotItem()
    {
        SetItemRarity(ItemRarity.NONE);
        SetSetEffectIcon(0);
    }

    //---------------------
    // SetItemData -> itemData
    //---------------------
    public void SetIconByItemTableId(int itemTableId)
    {
        SlotType = UISlotType.ITEM;

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);
        SetIconByItemTableData(itemTableData);
    }

    /// <summary>
    /// A null row clears the icon. NPC and soul stone items show the NPC icon, attribute, role and
    /// rank background. Land items show the land icon. All other items load the icon by name and
    /// apply the item mask.
    /// </summary>
    public void SetIconByItemTableData(Item_Data itemTableData)
    {
        SlotType = UISlotType.ITEM;
        if (itemTableData == null)
        {
            Icon.mainTexture = null;
            SetConvex(false);

            return;
        }

        ItemCategory iCategory = M2Util.GetItemCategory(itemTableData.CATEGORY);

        switch (iCategory)
        {
            case ItemCategory.NPC:
                NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByCLASS(itemTableData.NAME);
                SetIconWithoutMask(data.ICON);
                SetAttributeAndRole(data.ATTRIBUTE.ToEnumFast<ClassAttribute>(ClassAttribute.NONE), GClassHelper.GetNpcClassRole((int)data.ID));
                SetNpcRankBackground(data.RANK);
                break;
            case ItemCategory.LAND:
                Land_Data landTableData = M2TableDB.Land.GetDataByNAME(itemTableData.NAME);
                SetIconWithoutMask(landTableData.ICON);

                break;
            case ItemCategory.SOULSTONE:
                Cube_Data cube = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);
                NPC_Class_Data npcSoulStoneData = M2TableDB.NPC_Class.GetDataByCLASS(cube.SOULSTONE_REWARD);
                SetIconWithoutMask(npcSoulStoneData.ICON);
                SetAttributeAndRole(npcSoulStoneData.ATTRIBUTE.ToEnumFast<ClassAttribute>(ClassAttribute.NONE), GClassHelper.GetNpcClassRole((int)npcSoulStoneData.ID));
                SetNpcRankBackground(npcSoulStoneData.RANK);
                break;
            default:
				string icon = M2TablesExt.GetIconName(itemTableData);

                if (!string.IsNullOrEmpty(icon))
                {
                    // The icon is loaded through ResourceMgr.Instance.LoadData with all four flags
                    // false, and the mask is only applied when an icon name exists.
                    Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(icon, false, false, false, false);
                    GUIHelper.SetItemMask(itemTableData, Icon);
                }
                else
                {
                    Icon.mainTexture = null;
                }
                
                break;
        }

        SetConvex(false);
    }

    /// <summary>
    /// Shows the plundered amount negated and in red; with an English culture an amount of 12345
    /// reads "-12,345". The item id is stored in Key.
    /// </summary>
    public void SetTownBattlePlunderItemByPlunderInfo(PlunderAmountInfo data)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(data.ItemId);
        SetItemByItemTableData(itemData);
        SetLabel(string.Format("-{0:n0}", data.Amount), false);
        SetLabelColor(Color.red);

        Key = data.ItemId;
    }

    public void SetItemRarity(ItemRarity rarity)
    {
        GUIHelper.UpdateBackgroundByItemRarity(Background, rarity);
    }

    public void SetItemRarity(string rarity)
    {
        GUIHelper.UpdateBackgroundByItemRarity(Background, rarity);
    }

    /// <summary>
    /// The string overload toggles visibility itself and loads the texture by name; the int
    /// overload hands the set table id to GUIHelper.
    /// </summary>
    public void SetSetEffectIcon(string textureName)
    {
        if (StringExt.IsNullOrEmtpyOrZero(textureName))
        {
            SetEffectIcon.gameObject.SetActive(false);
        }
        else
        {
            SetEffectIcon.gameObject.SetActive(true);
			SetEffectIcon.mainTexture = ResourceMgr.LoadTexture(textureName);
		}
    }

    public void SetSetEffectIcon(int setTableId)
    {
        GUIHelper.SetSetEffectIcon(SetEffectIcon, setTableId);
    }

    /// <summary>
    /// An amount of 1 or more is shown with digit grouping; 0 or less hides the label unless
    /// showZero is set, in which case "0" is shown.
    /// </summary>
    public void SetLabelAmount(int amount, bool showZero = false)
    {
        if (amount >= 1 || showZero)
            SetLabel(amount.ToString("N0"), true);
        else
            SetLabel(string.Empty, false);
    }

    public void SetLabelAmount(int amount, Color color, bool showZero = false)
    {
        SetLabelAmount(amount, showZero);
        SetLabelColor(color);
    }

    /// <summary>
    /// Shows a ratio such as "3/10" and ignores showZero and the amount format.
    /// </summary>
    public void SetLabelAmount(int amount, int maxAmount)
    {
        SetLabel(string.Format("{0}/{1}", amount, maxAmount), false);
    }

    /// <summary>
    /// Gathering items get half the background opacity after the rarity background is applied.
    /// </summary>
    public void SetItemByGatheringTableData(Gathering_Item_Data itemTableData, int amount = 0)
    {
        ResetSlot();
        SetIconWithoutMask(itemTableData.ICON);
        SetGrade(itemTableData.GRADE);
        SetItemRarity(itemTableData.RARITY);
        SetLabelAmount(amount);
        SetBackgroundAlpha(0.5f);
    }

    /// <summary>
    /// Sets up the item first, then replaces the amount label with the VIP label when isVip is set.
    /// </summary>
    public void SetItemByItemTableDataVip(Item_Data itemTableData, bool isVip, int amount = 0, int vipamount = 0)
    {
        SetItemByItemTableData(itemTableData, amount);
        if (isVip)
        {
            SetLabelVipLevel(vipamount);
        }
    }

    /// <summary>
    /// NPC items take their grade from the NPC class table, other items from the item row, and only
    /// when DISPLAY_GRADE is true. The category then picks SlotType: NPC_SOULSTONE, with the soul
    /// stone mark shown, or ITEM.
    /// </summary>
    public void SetItemByItemTableData(Item_Data itemTableData, int amount = 0)
    {
        ResetSlot();

        SetIconByItemTableData(itemTableData);

        if (itemTableData != null && StringExt.ToBool(itemTableData.DISPLAY_GRADE))
        {
            if (itemTableData.CATEGORY == "NPC")
            {
                var npcClass = M2TableDB.NPC_Class.GetDataByCLASS(itemTableData.NAME);
                SetGrade(npcClass.GRADE);
            }
            else
            {
                SetGrade((int)itemTableData.GRADE);
            }
        }
        else
            SetGrade(0);
        ItemCategory itemCategory = ItemCategory.NONE;

        if (GItemHelper.TryGetItemTableCategory(itemTableData, out itemCategory))
        {
            if (itemCategory == ItemCategory.SOULSTONE)
            {
                SoulStone.SafeSetActive(true);
                SetLabelAmount(amount);

                SlotType = UISlotType.NPC_SOULSTONE;
            }
            else
            {
                SetLabelAmount(amount);

                SlotType = UISlotType.ITEM;
            }
        }
        else
        {
            SetLabelAmount(amount);

            SlotType = UISlotType.ITEM;
        }

    }

    /// <summary>
    /// Shows an equipment reward from its base data, including set icon, rarity, level or MAX
    /// label, and break-limit count.
    /// </summary>
    public void SetItemByRewardEquipmentDetail(RewardEquipmentDetail data)
    {
        ResetSlot();

        SetIconByItemTableId(data.EquipItemBaseData.ItemTableId);
        SetSetEffectIcon(data.EquipItemBaseData.ItemSetTableId);
        SetGrade((int)data.EquipItemBaseData.Grade);
        SetItemRarity(data.EquipItemBaseData.Rarity);
        SetLabelLevelByEquipItem(data.EquipItemBaseData.Level, data.EquipItemBaseData.Grade);

        SetBreakLimitCount(data.EquipItemBaseData.BreakLimitCount);
    }

    /// <summary>
    /// The grade comes from the item table and rarity is forced to NONE, so the equipment's own
    /// rarity and level are not shown.
    /// </summary>
    public void SetItemByItemDbData(EquipItem itemData)
    {
        ResetSlot();

        SetIconByItemTableId(itemData.ItemTableId);
        SetBreakLimitCount(itemData.BreakLimitCount);
        Item_Data data = M2TableDB.Item.GetDataByID(itemData.ItemTableId);
        if (StringExt.ToBool(data.DISPLAY_GRADE))
            SetGrade((int)data.GRADE);
        else
            SetGrade(0);
        SetItemRarity(ItemRarity.NONE);
        
    }

    /// <summary>
    /// The VIP label is always shown as level 1 and replaces the equipment level label.
    /// </summary>
    public void SetVipItemByEquipDbData(EquipItem equip, bool isVip)
    {
        SetItemByEquipDbData(equip);
        if (isVip)
        {
            SetLabelVipLevel(1);
        }
    }

    /// <summary>
    /// Shows the equipment's own grade, rarity and level, marks timed items with the expire icon
    /// when PeriodType is not NONE, and sets SlotType to EQUIP_ITEM last.
    /// </summary>
    public void SetItemByEquipDbData(EquipItem equip)
    {
        ResetSlot();
        
        SetIconByItemTableId(equip.ItemTableId);
        SetSetEffectIcon(equip.ItemSetTableId);

        SetGrade(equip);
        SetItemRarity(equip.Rarity);
        SetLabelLevelByEquipItem(equip.Level, equip.Grade);
        SetExpireTime(equip.PeriodType != ItemPeriodType.NONE);
        SetBreakLimitCount(equip.BreakLimitCount);

        SlotType = UISlotType.EQUIP_ITEM;
    }

}
