/*
 * Lets the player pick one of a class's two skill trees. SetPageData stores the class, and each
 * time the page is shown InitPage rebuilds both tree lists and fills the two description labels
 * and icon bundles. Clicking an icon opens the skill detail page. Clicking a tree button asks for
 * confirmation and sends a select request; a zero error code then replaces this page with the
 * selected-tree page. Every step reads mClassData, so SetPageData must come first.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using BaseClassData = M2Client.BaseClassData;

public class PageSkillTreeSelect : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public BaseClassData ClassData { get; private set; }
        public PageData(BaseClassData classData)
            : base(UIPageKind.Page_Skill_SelectSkillTree)
        {
            ClassData = classData;
        }
    }

    public UILabel SkillDesc1;
    public UILabel SkillDesc2;
    public UIEventListener SelectTree1;
    public UIEventListener SelectTree2;

    public UISkillBundle SkillTree1Bundle;
    public UISkillBundle SkillTree2Bundle;

    private BaseClassData mClassData;
    private List<SkillData> mSkillTree1 = new List<SkillData>();
    private List<SkillData> mSkillTree2 = new List<SkillData>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Skill_SelectSkillTree;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        mClassData = data.ClassData;
    }

    public override void OnPostEnable()
    {
        InitPage();

        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate(GameObject go)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_Skill_SelectSkillTree);
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_SKILL_01 };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            // The title reads mClassData, so it is only valid after SetPageData.
            PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(mClassData.ClassId);
            return M2Util.OutputStringFormat(M2StrID.SKILLTREE_SELECT_SKILL_TREE_TITLE, M2Util.OutputString(classData.STRING, StringType.NORMAL, true));
        }
    }

    private void Awake()
    {
        SelectTree1.onClick = OnClickSelectTree1;
        SelectTree2.onClick = OnClickSelectTree2;

        // Both buttons share one focus kind; the values 1 and 2 tell them apart.
        UIFocusInfo.SetFocusInfo(SelectTree1, UIFocusKind.SELECT_SKILL_TREE_CONFIRM_BUTTON, 1L);
        UIFocusInfo.SetFocusInfo(SelectTree2, UIFocusKind.SELECT_SKILL_TREE_CONFIRM_BUTTON, 2L);
    }

    private void InitPage()
    {       
        // The lists are cleared before refilling, so showing the page again does not append
        // duplicates.
        mSkillTree1.Clear();
        mSkillTree1.AddRange(GSkillHelper.GetPcSkillTreeList(mClassData, SytaVia.SkillTreeType.TYPE1, 1, false));
        mSkillTree2.Clear();
        mSkillTree2.AddRange(GSkillHelper.GetPcSkillTreeList(mClassData, SytaVia.SkillTreeType.TYPE2, 1, false));

        UpdateSkillDesc();
        UpdateSkillTree();
    }

    private void UpdateSkillTree()
    {
        // Every slot is hidden first and only slots that receive a skill are shown again, so a
        // shorter list leaves the remaining slots hidden.
        for (int i = 0; i < SkillTree1Bundle.BundleDatas.Length; ++i)
        {
            SkillTree1Bundle.BundleDatas[i].SafeSetActive(false);
        }

        for (int i = 0; i < SkillTree2Bundle.BundleDatas.Length; ++i)
        {
            SkillTree2Bundle.BundleDatas[i].SafeSetActive(false);
        }

        // Slot i is indexed directly, so a tree list must not hold more entries than its bundle
        // has slots.
        for (int i = 0; i < mSkillTree1.Count; ++i)
        {
            UpdateIcon(mSkillTree1[i], SkillTree1Bundle.BundleDatas[i]);
        }

        for (int i = 0; i < mSkillTree2.Count; ++i)
        {
            UpdateIcon(mSkillTree2[i], SkillTree2Bundle.BundleDatas[i]);
        }
    }

    private void UpdateSkillDesc()
    {
        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(mClassData.ClassId);

        // With a CLASS value C, the keys become CODE_SKILLTREE_SKILL_C_1_DESC and
        // CODE_SKILLTREE_SKILL_C_2_DESC.
        string codeStringFormat = "CODE_SKILLTREE_SKILL_{0}_{1}_DESC";
        SkillDesc1.text = M2Util.OutputString(string.Format(codeStringFormat, classData.CLASS,1), StringType.UI, true);
        SkillDesc2.text = M2Util.OutputString(string.Format(codeStringFormat, classData.CLASS,2), StringType.UI, true);
    }

    private void UpdateIcon(SkillData skillData, UISkillBundleData bundleData)
    {
        // The slot is shown before the checks; a SkillId of zero or below then hides it again and
        // leaves its click handler untouched.
        bundleData.SafeSetActive(true);
        
        if(0 >= (int)skillData.SkillId)
        {
            bundleData.SafeSetActive(false);
            return;
        }

        UISkillIcon icon = bundleData.SkillIcon;
        icon.SetData(skillData);        
        
        Skill_Data skillTable = M2TableDB.Skill.GetDataByID(skillData.SkillId);

        icon.ShowLock(false);
        icon.IconGray(false);

        // An unlearnable skill, or one at level 0, gets the not-learned text; for an unlearnable
        // skill the next block overwrites it with the required level.
        if (false == skillData.CanLearn || 0 == skillData.SkillLevel)
        {
            icon.SkillLevel.gameObject.SetActive(true);
            icon.SkillLevel.text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL, StringType.UI, true);
        }

        // Example: CanLearn true at level 0 keeps the not-learned text in the can-learn color with
        // the normal background, while CanLearn false shows the required level in the not-learn
        // color with the disabled background. A learnable skill above level 0 keeps its label text
        // unchanged here.
        if (false == skillData.CanLearn)
        {
            icon.SkillLevel.text = M2Util.OutputStringFormat(M2StrID.SKILLTREE_SKILLICON_REQUIRE_LEVEL, skillData.RequireLevel);
            icon.SkillLevel.color = GUIColor.Skill_NotLearn;
            bundleData.NormalBG.SafeSetActive(false);
            bundleData.DisableBG.SafeSetActive(true);
        }
        else
        {
            icon.SkillLevel.color = GUIColor.Skill_CanLearn;
            bundleData.NormalBG.SafeSetActive(true);
            bundleData.DisableBG.SafeSetActive(false);
        }

        // Set on every shown slot, so OnClickSkillIcon finds the skill through the UISkillIcon
        // under the clicked object.
        bundleData.EventListener.onClick = OnClickSkillIcon;
    }

    private void OnClickSkillIcon(GameObject obj)
    {
        UISkillIcon icon = obj.GetComponentInChildren<UISkillIcon>();
        // Missing or inactive icons are ignored, so hidden slots open nothing.
        if (null == icon || false == icon.gameObject.activeSelf)
        {
            return;
        }

        // This constructor uses CLASS_SKILL and takes the skill's current level as BeforeLevel.
        PageSkillDetailInfo.PageData data = new PageSkillDetailInfo.PageData(mClassData, icon.GetSkillData());
        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, data);
    }

    private void OnClickSelectTree1(GameObject obj)
    {
        // The packet is sent only from the callback given to the dialog; the second callback slot
        // is null, so the other choice does nothing here.
        SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.POPUP_SKILL_TREE_SELECT_WARNING, M2Util.OutputString(M2StrID.COMMON_TEXT_PC_SKILL_TREE1, StringType.UI, true)), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
            delegate(GameObject tempobj)
            {
                SendPacket(SkillTreeType.TYPE1);
            }, null, NotifyType.SYSTEM_DIALOG);
        NotifyMgr.Instance.AddNotifyData(data);
    }

    private void OnClickSelectTree2(GameObject obj)
    {
        SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.POPUP_SKILL_TREE_SELECT_WARNING, M2Util.OutputString(M2StrID.COMMON_TEXT_PC_SKILL_TREE2, StringType.UI, true)), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
            delegate(GameObject tempobj)
            {
                SendPacket(SkillTreeType.TYPE2);
            }, null, NotifyType.SYSTEM_DIALOG);
        NotifyMgr.Instance.AddNotifyData(data);
    }

    private void SendPacket(SkillTreeType skillType)
    {
        CGSelectSkillTreeReqPacket packet = new CGSelectSkillTreeReqPacket();
        packet.ClassId = mClassData.ClassId;
        packet.Type = skillType;

        // HandlePacket receives the server's reply to this request.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        // One answer can carry several results; only select-tree answers are handled, and other
        // ids are skipped.
        for (int i = 0; i < ansPacket.ResultList.Count; i++)
        {
            PacketBase packetBase = ansPacket.ResultList[i];
            CGPacketId packetId = (CGPacketId)packetBase.PacketId;

            switch (packetId)
            {
                case CGPacketId.GC_SelectSkillTreeAnsPacketId:
                    SelectSkillTreeAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    private void SelectSkillTreeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectSkillTreeAnsPacket packet = recvedPacket as GCSelectSkillTreeAnsPacket;

        // Only error code 0 changes pages; any other code leaves this page open, and this method
        // shows no message.
        if (0 == (int)packet.ErrorCode)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_SelectSkillTree);
            M2.UI.PushAdditivePage(UIPageKind.Page_SelectedSkillTree, new PageSelectedSkillTree.PageData(mClassData));
        }
    }
}
