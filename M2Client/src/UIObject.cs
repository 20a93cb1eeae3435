using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2;

/// <summary>
/// UIObject는 네임, HP, Title, Message 등 3차원 좌표를 따르는 객체를 나타낸다
/// 얘들은 인게임 캐삭에 대해 2D 카메라와 2D UI를 이용해서 QUAD로 그린다.
/// </summary>
public abstract class UIObject : MonoBehaviour
{
    public bool Usable = true;
    public bool Visible { get; private set; }

    public Transform Tm;
    public GameObject CachedGameObject;

    public M2Object Target;
    public Vector3 LocalOffset;

    // 영역을 그리는 순서 -> Target의 Yaw 값이 될 수 있으므로
    protected int mDepthOffset;

    protected UIWidget mWidget;
    protected UIPanel mPanel;

    protected Transform mParentPanelTransform = null;

    public abstract UI3DObjectType Type { get; }

    protected virtual void Awake()
    {
        Tm = transform;
        CachedGameObject = gameObject;
    }

    /// <summary>
    /// Usable is false while the object is bound to a target. OnDespawn sets it back to true, so
    /// the pool can hand the object out again.
    /// </summary>
    public virtual void Init(M2Object obj)
    {
        Target = obj;
        Usable = false;

        gameObject.SetActive(true);
        mWidget = gameObject.GetComponent<UIWidget>();
        mPanel = gameObject.GetComponentInChildren<UIPanel>(true);
    }

    public virtual void OnDespawn()
    {
        Target = null;
        Usable = true;
        gameObject.SafeSetActive(false);
    }

    protected virtual void OnEnable()
    {

    }

    public void SetParentPanelTransform(Transform panelTransform)
    {
        mParentPanelTransform = panelTransform;
    }

    /// <summary>
    /// The position is left unchanged whenever the target has no 2D position. The offset is scaled
    /// by the parent panel's scale, then turned from UI camera space into world space.
    /// </summary>
    public virtual void UpdatePosition()
    {
        Vector3 screenPosition = Vector3.zero;

        if (Target.TryGet2DWorldPos(out screenPosition) == true)
        {
            Vector3 localOffset = LocalOffset;
            if (VectorUtil.IsZero(localOffset) == false)
            {
                if (mParentPanelTransform != null)
                {
                    localOffset = VectorUtil.Multiply(localOffset, mParentPanelTransform.localScale);
                }
                screenPosition += UICamera.mainCamera.transform.TransformVector(localOffset);
            }
            Tm.position = screenPosition;
        }
    }

    public virtual void UpdateDepth()
    {
        if (mPanel == null)
        {
            return;
        }

        // View1이 View2보다 앞에 그려지게 되면 각 플레이어 마다 IconGrid에 들어가는 Icon이 틀리므로 그 순서가 바뀌므로
        // 고정시켜 준다. 최애초 20씩 주었으나 이름 / HP / 칭호가 각각 1씩 Depth를 기는다는 것을 생각해서 10씩 주었다.
        mPanel.depth = -1000 + mDepthOffset - (int)(Target.ScreenPosZ * 10);

        UpdateScale();
    }

    protected virtual void UpdateScale()
    {
    }

    /// <summary>
    /// This keeps the widgets' relative order and packs them into one block per index. For example,
    /// with 3 widgets, offset 100 and lastCount 2, the depths become 106, 107 and 108.
    /// </summary>
    public virtual void SetDepth(int lastCount, int offset)
    {
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);

        List<UIWidget> widgetList = new List<UIWidget>(widgets);
        widgetList.Sort((x, y) => x.depth.CompareTo(y.depth));
        int len = widgetList.Count;
        for (int i = 0; i < widgetList.Count; ++i)
            widgetList[i].depth = offset + lastCount * len + i;
    }

    public virtual bool CheckVisible()
    {
        if (Target != null && Target.Visible == true)
        { 
            // Target Update Visible과 연결되어있다.
            if (UIMgr.Instance.IsInScreen(ref mWidget, ref Target, Type) == true)
            {
                return true;
            }
        }

        return false;
    }

    public void SetVisible(bool visible)
    {
        Visible = visible;

        if (mWidget != null)
        {
            if (Visible == true)
            {
                mWidget.alpha = 1f;
            }
            else
            {
                mWidget.alpha = 0f;
            }
        }
    }

    /// <summary>
    /// In a town battle this always returns true. Otherwise it compares squared distances, which
    /// avoids a square root, so the configured limit is squared to match.
    /// </summary>
    public bool CheckDistance()
    {
        if (WorldMgr.Instance.IsTownBattle == true)
            return true;

        if (Target != null)
        {
            Transform center = OrbitGameObject.Instance.TargetTm;
            // 플레이어의 위치와 타겟의 머리위 타이틀 위치를 비교해서 일정 거리 이상 차이나면 이름 표시 안함.
            float sqrDistance = (center.position - Target.transform.position).sqrMagnitude;
            float sqrMaxDistance = M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_HP;
            sqrMaxDistance = sqrMaxDistance * sqrMaxDistance;

            if (sqrDistance < sqrMaxDistance)
                return true;
        }

        return false;
    }
}
