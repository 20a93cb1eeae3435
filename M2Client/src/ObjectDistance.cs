using UnityEngine;

/// <summary>
/// 오브젝트와 카메라 간 거리에 따른 레이어 분류
/// </summary>
[DisallowMultipleComponent]
public class ObjectDistance : MonoBehaviour
{
    //--------------------------------------------------------------------------
    //  enums
    //--------------------------------------------------------------------------
    public enum eCullingType
    {
        Default,
        Mid,
        Far,
    }
    
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    /// <summary>
    /// 어떤 종류로 제외시킬건지(Default, Mid, Far 중)
    /// </summary>
    public eCullingType CullingType;
    /// <summary>
    /// 영웅과의 거리기준으로 제외할건지
    /// </summary>
    public bool UsePlayerDistance;
    /// <summary>
    /// 영역 거리기준
    /// </summary>
    public float PlayerDistance = 10f;
    private Renderer[] mRenderers;

    //--------------------------------------------------------------------------
    //  monobehaviour methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 게임오브젝트 활성화 시
    /// </summary>
    private void Awake()
    {
        // The layer sorts the object into the near, mid or far culling layer before rendering
        // starts.
        ApplyLayer();
        // Inactive children are included so they are also hidden when they become active later.
        mRenderers = GetComponentsInChildren<Renderer>(true);
    }

    /// <summary>
    /// 설정에따른 레이어를 적용한다
    /// </summary>
    private void ApplyLayer()
    {
        switch (CullingType)
        {
            case eCullingType.Default:
                this.gameObject.layer = (int)SceneLayer.CullDistanceNear;
                break;
            case eCullingType.Mid:
                this.gameObject.layer = (int)SceneLayer.CullDistanceMid;
                break;
            case eCullingType.Far:
                this.gameObject.layer = (int)SceneLayer.CullDistanceFar;
                break;
            default:
                this.gameObject.layer = (int)SceneLayer.Default;
                break;
        }
    }

    /// <summary>
    /// 유니티 입력이 변경되었을때 호출
    /// </summary>
    private void OnValidate()
    {
        ApplyLayer();

        if (mRenderers != null)
        {
            foreach (Renderer renderer in mRenderers)
                renderer.enabled = true;
        }
    }

    /// <summary>
    /// 업데이트 
    /// </summary>
    private void Update()
    {
        // mRenderers is set in Awake, which runs before any Update.
        if (UsePlayerDistance && mRenderers.Length > 0)
        {
            bool isInArea = IsInArea(PlayerDistance);
            foreach (Renderer renderer in mRenderers)
            {
                renderer.enabled = isInArea;
            }
        }
    }

    /// <summary>
    /// 주어진 거리안에 영웅이 있는지 확인
    /// </summary>
    private bool IsInArea(float distance)
    {
        WorldMgr worldMgr = WorldMgr.Instance;
        if (worldMgr == null)
            return false;

        M2Player player = worldMgr.PlayerInstance;
        // With no world or player, the check returns false, which hides every renderer while
        // UsePlayerDistance is on.
        if (player == null)
            return false;

        float sqrMagnitude = (player.Tm.position - transform.position).sqrMagnitude;

        // Compares squared distances to avoid a square root; the default 10 gives a threshold of
        // 100.
        return sqrMagnitude < distance * distance;
    }
}
