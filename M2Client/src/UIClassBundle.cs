/*
 * Fills one recycled row of the class management list for the PC class at a given index.
 * UpdateWrapContent reads the class id from the page's ClassList, sets up the pooled slot icon,
 * then derives acquisition state from the acquire table: item count, optional required class and
 * grade, and whether the player already owns the class. The row shows the acquire button and glow
 * when conditions are met, a view button when they are not, and a complete mark once owned. The
 * slot is taken from the pool on first access and returned when the row is disabled.
 */
using System.Xml.Serialization;
using UnityEngine;
using M2Client;

public class UIClassBundle : UIRecyclingUpdater<PageClassManage>, IUseUIPool
{
    private UISlot mSlot = null;
    /// <summary>
    /// Lazily takes a slot from the pool; after OnDisable frees it, the next access pools a new
    /// one.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if(mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    public GameObject SlotRoot;
    public UILabel ClassName;
    public UILabel AcquireCondition1;
    public UILabel AcquireCondition2;
    public UISprite BackgroundGlow;
    public GameObject AcquireComplete;
    public UIEventListener AcquireListener;
    public UIEventListener ClassViewListener;
    public GameObject Indicator;

    private bool mCompleteCondition;

    public int ClassId;

    private UIFocusInfo mAcquireBtnFocusInfo;

    #region POOLING
    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIClassBundle>(ref mSlot, this, SlotRoot);
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    void OnDisable()
    {
        FreePool();
    }
    #endregion POOLING

    public override void Init()
    {
        AcquireListener.onClick = OnClickAcquire;
        ClassViewListener.onClick = OnClickClassView;
        mAcquireBtnFocusInfo = AcquireListener.GetComponent<UIFocusInfo>();

        //락 애니메이션 정지
        UITweener tweener = BackgroundGlow.GetComponent<UITweener>();
        // Stops the glow tween from updating while the row is clipped.
        tweener.SetNotUpdateInClipping(true);
    }

    void OnClickAcquire(GameObject go)
    {
        mPageView.ShowPopupAcquire(this);
    }

    void OnClickClassView(GameObject go)
    {
        PageClassInfo.PcClassPageData data = new PageClassInfo.PcClassPageData(ClassId);
        M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, data);
    }

    /// <summary>
    /// Valid indices run from 0 to ClassList.Count - 1; anything else hides the row.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= mPageView.ClassList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // Focus info is set with a 1-based index even before the existence check.
        UIFocusInfo.SetFocusInfo(AcquireListener.gameObject, UIFocusKind.JOBMANAGE_JOB_ACQUIRE_BUTTON, index + 1, false);

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            if(mAcquireBtnFocusInfo != null)
            {
                mAcquireBtnFocusInfo.SetIndex(index + 1);
            }

            ClassId = mPageView.ClassList[index];
            PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(ClassId);           
            M2Client.PcClassData classData = Player.Instance.GetPcClassDataByClassId(ClassId);

            #region Slot
            Slot.ResetSlot();
            Slot.SetIconWithoutMask(data.ICON);
            Slot.SetGrade((int)data.BASE_GRADE);
            Slot.SetAttribute(GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));
            Slot.SetRole(GClassHelper.GetPcClassRole(ClassId));
            #endregion
            
            //클래스 이름
            ClassName.text = M2Util.OutputString(data.STRING, StringType.NORMAL);

            // Labels, buttons and flags are reset first so a recycled row keeps nothing from its
            // previous class.
            AcquireCondition1.text = string.Empty;
            AcquireCondition2.text = string.Empty;
            AcquireComplete.SetActive(false);
            AcquireListener.gameObject.SetActive(false);
            ClassViewListener.gameObject.SetActive(false);
            BackgroundGlow.gameObject.SetActive(false);
            mCompleteCondition = false;
            Indicator.gameObject.SetActive(Player.Instance.IsNewPcClassByClassId(ClassId));

            PC_Class_Acquire_Data acquireData;
            // Classes with no acquire row return early, after the labels and buttons above have
            // been cleared.
            if (!M2TableDB.PC_Class_Acquire.rowsByCLASS.TryGetValue(data.CLASS, out acquireData))
            {
                return;
            }

            //필요십물
            Item_Data requireItemData = null;
            // The key is checked first; an unknown item name returns with both condition labels
            // empty.
            if (M2TableDB.Item.rowsByNAME.ContainsKey(acquireData.REQUIRE_ITEM))
            {
                requireItemData = M2TableDB.Item.GetDataByNAME(acquireData.REQUIRE_ITEM);
            }
            if (requireItemData == null)
            {
                return;
            }

            // Owned count is clamped to the requirement, so owning 5 of 3 shows 3/3.
            AcquireCondition1.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_JOBCONDITION_BOOK,
            M2Util.OutputString(requireItemData.STRING, StringType.ITEM),
            Mathf.Clamp(Player.Instance.GetAsset(requireItemData.ID), 0, acquireData.REQUIRE_ITEM_NUM),
            acquireData.REQUIRE_ITEM_NUM);

            //필요 클래스
            PC_Class_Data requireClassData = null;
            // Empty, zero or NONE means no class requirement, leaving requireClassData null so
            // only the item count decides.
            if (StringExt.IsNullOrEmtpyOrZero(acquireData.REQUIRE_CLASS) || acquireData.REQUIRE_CLASS == "NONE")
            {
                AcquireCondition2.text = string.Empty;
            }
            else
            {
                requireClassData = M2TableDB.PC_Class.GetDataByCLASS(acquireData.REQUIRE_CLASS);
                if (requireClassData == null)
                {
                    return;
                }
                AcquireCondition2.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_JOBCONDITION_CLASS,
                    M2Util.OutputString(requireClassData.STRING, StringType.NORMAL), acquireData.REQUIRE_GRADE);
            }

            //습득여부
            if (classData == null)
            {
                AcquireComplete.SetActive(false);

                //습득조건 충족                
                if (Player.Instance.GetAsset(requireItemData.ID) >= acquireData.REQUIRE_ITEM_NUM)
                {
                    if (requireClassData == null)
                    {
                        mCompleteCondition = true;
                    }                    
                    else if (Player.Instance.GetPcClassDataByClassId(requireClassData.ID) != null && Player.Instance.GetPcClassDataByClassId(requireClassData.ID).Grade >= acquireData.REQUIRE_GRADE)
                    {
                        mCompleteCondition = true;
                    }
                    else
                    {
                        mCompleteCondition = false;
                    }
                }
                else
                {
                    mCompleteCondition = false;
                }

                AcquireListener.gameObject.SetActive(mCompleteCondition);                
                ClassViewListener.gameObject.SetActive(!mCompleteCondition);
                BackgroundGlow.gameObject.SetActive(mCompleteCondition);
            }
            else
            {
                AcquireComplete.SetActive(true);

                AcquireListener.gameObject.SetActive(false);                
                ClassViewListener.gameObject.SetActive(false);
                BackgroundGlow.gameObject.SetActive(false);
            }

            //New 표시
            Indicator.gameObject.SetActive(Player.Instance.IsNewPcClassByClassId(ClassId));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
