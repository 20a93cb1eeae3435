/*
 * Runs the class development page, which grades up or rebirths one player class chosen by its db
 * id. SetPageData turns the id into class data, and OnPostEnable calls Initialize to pick the
 * opening tab: grade up when there is no class or the class can grade up, rebirth when it can
 * rebirth, and grade up otherwise. MoveTab then runs that tab's handler, which sets up DevelopInfo
 * and the tab's view with this page and the id. Child views can change or clear the target through
 * SetTargetPC and PCClear, which refresh only the indicators.
 */
using System;
using M2;
using SytaVia;
using UnityEngine;
using M2Client;

public class PagePCDevelop : PageView
{
    /// <summary>
    /// Currently open tab; the click handlers set it and IsOepnTabType compares against it.
    /// </summary>
    public PagePCDevelop.TabType Type;
    public UIGrid Tabs;
    public UITab GradeUp;
    public UITab Rebirth;
    public UIIndicator PCGradeUpIndicator;
    public UIIndicator PCRebirthIndicator;
    public UIPCGradeUp PCGradeUp;
    public UIPCRebirth PCRebirth;
    public UIDevelopInfo DevelopInfo;
    public UIClassDevelopPageInventory ClassDevelopInventoryScrollView;
    public UIEventListener WebHelpListener;
	private M2Client.PcClassData mTargetClassData;
	/// <summary>
	/// 0 means no class is chosen; PCClear sets it back to 0.
	/// </summary>
	private M2Int64 mClassDbId = (M2Int64)0L;
	
	public class PageData:PageBaseData
	{
		public M2Int64 PcClassDbId = (M2Int64)0L;

		public PageData(M2Int64 pcClassDbId) : base(UIPageKind.Page_PC_Develop)
	    {
            this.PcClassDbId = pcClassDbId;
	    }
	}
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PC_Develop;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // With null page data the previous id and class data are kept.
        if (pageData != null)
        {
            PagePCDevelop.PageData data = pageData as PagePCDevelop.PageData;
			this.mClassDbId = data.PcClassDbId;
			this.mTargetClassData = Player.Instance.GetPcClassDataByDbId(this.mClassDbId);
		}
	}
    
    
    public override void OnPostEnable()
	{
         this.Initialize();
    }

    public bool IsOepnTabType(PagePCDevelop.TabType type)
    {
        return this.Type == type;
    }
    
    
    private void Awake()
    {
        this.GradeUp.EventListener.onClick = this.OnClickPCGradeUpTab;
        this.Rebirth.EventListener.onClick = this.OnClickPCRebirthTab;
        UIWebHelp.SetWebHelp(this.WebHelpListener, UIWebHelpKind.GUIDE_PC_GRADE_UP_01);
        UIFocusInfo.SetFocusInfo(this.WebHelpListener, UIFocusKind.GUIDE_PC_DEVELOP_BUTTON, 0L);
        this.PCGradeUpIndicator.UpdateIndicatorPos(GradeUp.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        this.PCRebirthIndicator.UpdateIndicatorPos(Rebirth.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }
    
    public void Initialize()
    {
        // The rebirth tab is hidden only when the lock state is LOCK; any other state leaves it
        // visible.
        this.Rebirth.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Rebirth) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

		if(mTargetClassData == null)
		{
			this.Type = PagePCDevelop.TabType.PC_GRADEUP_TAB;
		}
		else if(Player.Instance.IsGradeUpPcClassByClassId(mTargetClassData.ClassId, true))
		{
			// Grade up is checked first, so a class that could both grade up and rebirth opens on
			// the grade up tab.
			this.Type = PagePCDevelop.TabType.PC_GRADEUP_TAB;
		}
		else if(Player.Instance.IsRebirthPcClassByClassId(mTargetClassData.ClassId, true))
		{
			this.Type = PagePCDevelop.TabType.PC_REBIRTH_TAB;
		}
		else
		{
			this.Type = PagePCDevelop.TabType.PC_GRADEUP_TAB;
		}
		
		// The grid is repositioned right away so it reflects the rebirth tab's visibility before a
		// tab is opened.
		this.Tabs.RepositionImmediately();
		this.MoveTab();
    }

	private void UpdateIndicator()
	{
		//Indicator
		UIIndicatorHelper.SafeSetVisible(this.PCGradeUpIndicator, IndicatorMgr.Instance.IsPcClassGradeUp(this.mTargetClassData == null ? 0 : this.mTargetClassData.ClassId));
		UIIndicatorHelper.SafeSetVisible(this.PCRebirthIndicator, IndicatorMgr.Instance.IsPcClassRebirth(this.mTargetClassData == null ? 0 : this.mTargetClassData.ClassId));
	}

	public void SetTargetPC(M2Int64 classDbId)
    {
		this.mClassDbId = classDbId;
		// Changing the target does not reinitialize the open tab's view; only the indicators are
		// refreshed.
		this.mTargetClassData = Player.Instance.GetPcClassDataByDbId(this.mClassDbId);

		UpdateIndicator();
    }

    public bool IsTargetPCEmpty()
    {
		if (this.mTargetClassData == null)
			return true;

		return false;
    }

    public bool IsTargetPCFill()
    {
		if (this.mTargetClassData == null)
			return false;

		return true;
    }

    public void PCClear()
    {
		this.mClassDbId = (M2Int64)0L;
		this.mTargetClassData = null;
		
		UpdateIndicator();
    }

    public void MoveTab()
    {
        switch( this.Type )
        {
            // A Type of NONE matches no case, so no tab is opened.
            case PagePCDevelop.TabType.PC_GRADEUP_TAB:
                this.OnClickPCGradeUpTab( null );
                break;
            case PagePCDevelop.TabType.PC_REBIRTH_TAB:
                this.OnClickPCRebirthTab( null );
                break;
        }
    }
    
    public void OnChangeTab()
    {
        bool isPCGradeUp = this.Type == PagePCDevelop.TabType.PC_GRADEUP_TAB;
        bool isPCRebirth = this.Type == PagePCDevelop.TabType.PC_REBIRTH_TAB;
		this.GradeUp.Value = isPCGradeUp;
        this.Rebirth.Value = isPCRebirth;        
        UIWebHelp.UpdateIcon(this.WebHelpListener);
        this.UpdateIndicator();
        // The tutorial check runs after every tab change, including the one made by Initialize.
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }


    public void OnClickPCGradeUpTab(GameObject obj)
    {
        this.Type = PagePCDevelop.TabType.PC_GRADEUP_TAB;
        // DevelopInfo is set up for the tab before the tab's view receives this page and the
        // current class db id.
        this.DevelopInfo.Initalize(UIDevelopInfo.TabType.PC_GRADEUP_TAB);
		this.PCGradeUp.Initialize(this, mClassDbId);
        this.OnChangeTab();        
    }

    public void OnClickPCRebirthTab(GameObject obj)
    {
        this.Type = PagePCDevelop.TabType.PC_REBIRTH_TAB;
        this.DevelopInfo.Initalize( UIDevelopInfo.TabType.PC_REBIRTH_TAB );
        this.PCRebirth.Initialize(this, mClassDbId);
        this.OnChangeTab();                
    }
    
    
    public enum TabType
    {
        NONE,
        PC_GRADEUP_TAB,
        PC_REBIRTH_TAB
    }
}
