/*
 * Plays the class acquire cut scene: the required book item appears, shakes and bursts into a
 * result effect, then the class icon replaces it and flies to TargetPosition while fading and
 * shrinking, trailed by an effect. CutSceneData resolves the book item from the class id through
 * the class acquire table and invokes OnDisableDelegate when the scene ends. When IsMove is set an
 * extra effect plays at the target; the coroutine then releases input and ESC and pops its own
 * page. The Shaking and MoveClassIcon fields tune the timings in seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2;
using M2Client;

public class CutSceneClassAcquire : CutScenePageView<CutSceneClassAcquire>
{
	public class CutSceneData : CutScenePageData
	{
        public System.Action OnDisableDelegate;
        public M2Int PcClassId;
        public Vector3 TargetPosition;
        public bool IsMove;
        public Item_Data BookTableData;

        public CutSceneData(System.Action onDisableDelegate, M2Int pcClassId, Vector3 targetPosition, bool isMove = false) : 
            base(UIPageKind.CutScene_ClassAcquire, true)
        {
            this.OnDisableDelegate = onDisableDelegate;
            PcClassId = pcClassId;
            TargetPosition = targetPosition;
            IsMove = isMove;

            // Item lookup goes class id → class → acquire row → item by its REQUIRE_ITEM name.
            PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID((int)pcClassId);
            PC_Class_Acquire_Data bookData = M2TableDB.PC_Class_Acquire.GetDataByCLASS(classData.CLASS);
            BookTableData = M2TableDB.Item.GetDataByNAME(bookData.REQUIRE_ITEM);
        }

        public override void EndCutScene(bool isSkip)
        {
            base.EndCutScene(isSkip);
            if(this.OnDisableDelegate != null)
            {
                OnDisableDelegate();
            }
        }
    }

	//reference
	public UISlot Book;
	public UISlot ClassIcon;

	public float ShakingStartDelay = 0.5f;
	public float ShakingDuration = 0.5f;
	public float ShakingStrength = 10f;
	public float ShakingResultDelay = 0.5f;
	public float MoveClassIconDelay = 0.5f;
	public float MovingClassIconDuration = 0.5f;
	public float MovedClassIconAlpha = 0.2f;
	public float MovedClassIconScale = 0.5f;

    private CutSceneData mData;
    private Fx mResultFx;


    public override UIPageKind GetPageKind()
    {
        return UIPageKind.CutScene_ClassAcquire;
    }

    /// <summary>
    /// Both slots start hidden so neither shows before Co_ShowCutScene turns them on.
    /// </summary>
    private void OnEnable()
	{
        Book.gameObject.SetActive(false);
        ClassIcon.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        Fx.StopImmediately(ref this.mResultFx);
    }

    protected override void SetCutScenePageData(CutScenePageData data)
    {
        mData = data as CutSceneData;
    }

    protected override IEnumerator Co_ShowCutScene()
	{
        // 스킵 불가능
        this.CanSkip = false;

        // 출현 책
        Book.gameObject.SetActive(true);
        Book.SetItemByItemTableData(mData.BookTableData);
        // The first two waits use real time and are not affected by time scale; the later ones use
        // scaled time.
        yield return new WaitForSecondsRealtime(ShakingStartDelay);

        // 진동 후 흡수
        TweenPositionShake.Begin(Book.gameObject, ShakingDuration, ShakingStrength);
        yield return new WaitForSecondsRealtime(ShakingDuration);

        // 결과 이펙트
        this.mResultFx = Fx.CreateAndPlay("UI_EFFECT@CLASS_ACQUIRE_RESULT", Book.transform, FxUsage.CutScene);
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(Book.Background, this.mResultFx.gameObject, true);
        yield return new WaitForSeconds(ShakingResultDelay);

        // 책 숨김
        Book.gameObject.SetActive(false);

        //클래스 아이콘
        ClassIcon.gameObject.SetActive(true);
        ClassIcon.SetClassByPcClassId((int)mData.PcClassId, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));
        // Resets the icon's local transform and alpha because the tweens below leave it moved,
        // faded and shrunk.
        ClassIcon.transform.ResetLocal();
        ClassIcon.GetComponent<UIWidget>().alpha = 1f;
        yield return new WaitForSeconds(MoveClassIconDelay);

        // 클래스 아이콘 이동
        TweenAlpha.Begin(ClassIcon.gameObject, MovingClassIconDuration, MovedClassIconAlpha);
        TweenPosition.Begin(ClassIcon.gameObject, MovingClassIconDuration, mData.TargetPosition, true);
        TweenScale.Begin(ClassIcon.gameObject, MovingClassIconDuration, Vector3.one * MovedClassIconScale);
        Fx trail = Fx.CreateAndPlay("UI_EFFECT@CLASS_ACQUIRE_TRAIL", ClassIcon.transform, FxUsage.CutScene);
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(ClassIcon.Background, trail.gameObject, false);
        yield return new WaitForSeconds(MovingClassIconDuration);
        trail.Stop();

        if (mData.IsMove)
        {
            Fx movedFx = Fx.CreateAndPlay("UI_EFFECT@CLASS_ACQUIRE_MOVED", mData.TargetPosition, FxUsage.CutScene);
            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(ClassIcon.Background, movedFx.gameObject, true);
            // Waits out the effect's own duration before stopping it.
            yield return new WaitForSeconds(movedFx.Duration);
            Fx.StopImmediately(ref movedFx);
        }

        // Input and ESC are released before the page pops itself.
        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();

        M2.UI.PopAdditivePage(GetPageKind());
    }
}
