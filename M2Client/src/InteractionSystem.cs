/*
 * A lazily created singleton that forwards town interaction requests to the scene's UIInteraction
 * panel. Each command first checks UseEnableInteraction and does nothing, or returns false, None
 * or null, while the panel is missing or inactive in the hierarchy. The panel reference is found
 * once at construction and looked up again whenever it has become null, such as after the panel
 * object is destroyed. GetNpcPathPoint also picks a path point toward the NPC for the current
 * navigation function and records it as the panel's navigation target.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// town에서 하위개체와의 인터랙션을 담당하는 클래스
/// 담당함수 : Active, DeActive, Setting
/// </summary>
public class InteractionSystem
{
    private static InteractionSystem mInstance;
    private UIInteraction mInteraction = null;
    private NpcFunction_Type mNowNavigationFunction = NpcFunction_Type.None;

    public InteractionSystem()
    {
        // This can be null when the scene has no panel; UseEnableInteraction retries the lookup
        // later.
        mInteraction = Object.FindObjectOfType(typeof(UIInteraction)) as UIInteraction;
    }

    //인터넉션 시스템은 타운에서만 사용하기 때문에 머무름....
    public static InteractionSystem Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new InteractionSystem();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// 타운에서만 사용하기때문에 getter에서 안정성 부여
    /// </summary>
    public NpcFunction_Type NowNavigationFunction
    {
        get
        {
            // Only the getter is guarded; the setter stores the value even when no panel is
            // available.
            if (UseEnableInteraction == false)
                return NpcFunction_Type.None;

            return mNowNavigationFunction;
        }
        set { mNowNavigationFunction = value; }
    }

    public bool UseEnableInteraction
    {
        get
        {
            if (mInteraction == null)//인스턴스 파괴
            {
                // Returns false even when this lookup succeeds, so a refreshed panel is used only
                // from the next call onward.
                mInteraction = Object.FindObjectOfType(typeof(UIInteraction)) as UIInteraction;
                return false;
            }

            return mInteraction.gameObject.activeInHierarchy;
        }
    }

    public void CloseInteractionUI( )
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.DisablePlayerInteraction();
        mInteraction.DisableFunctionRoot();
        mInteraction.StopNavigation();
        mInteraction.InitTween();
    }

    public void SelectTownPlayer(M2CharacterBase playerData)
    {
        if (UseEnableInteraction == false)
            return;

        // Player types other than these two are ignored.
        switch (playerData.Type)
        {
            case M2ObjectType.OutpostPlayer:
                mInteraction.OutpostPlayerClick(playerData);
                break;
            case M2ObjectType.LocalPlayer:
                mInteraction.FunctionRootShow(null);
                break;
        }
    }

    public void SetInteractionTween(bool open)
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.InteractionTween(open);
    }

    public void SetFunctionTween(bool open)
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.FunctionTween(open);
    }

    public bool IsOpenInteractionState()
    {
        if (UseEnableInteraction == false)
            return false;

        // The panel counts as open only after its tween has finished playing.
        return !mInteraction.playingInteractionTween && mInteraction.openOutpostPlayerInteraction;
    }

    public bool IsOpenTutorialInteractionState()
    {
        if (UseEnableInteraction == false)
            return false;

        return !mInteraction.playingInteractionTween && mInteraction.InteractionRoot.activeInHierarchy;
    }

    public bool IsOpenFunctionState()
    {
        if (UseEnableInteraction == false)
            return false;

        return !mInteraction.playingFunctionTween && mInteraction.FunctionRoot.activeInHierarchy;
    }

    public void SetNavigationFunction(NpcFunction_Type mFunctionType, bool useFactionRootShow = true)
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.SetNavigationFunction(mFunctionType, useFactionRootShow);
    }

    public void SetTeamRadioTimer()
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.SetTeamRadioTimer();
    }

    public void SetEmoticonTimer()
    {
        if (UseEnableInteraction == false)
            return;

        mInteraction.SetEmoticonTimer();
    }

    /// <summary>
    /// 기존 currentDistance보다 가까운지 체크
    /// </summary>
    public bool IsNearest(Transform pcTrans, Transform targetTrans, ref float currentDistance)
    {
        // Distances are compared squared, so currentDistance must hold a squared value, starting
        // from a large value such as float.MaxValue, and it is updated to the new squared
        // distance. Example: a limit of 3 gives 9; a target 2 away gives 4, which passes if
        // currentDistance is at least 4. Ties also return true.
        float dist = M2SharedConfig.Instance.OUTPOST_INTERACTON_DISTANCE;
        float sqrDist = dist * dist;
        float sqrCurrentDist = Vector3.SqrMagnitude(pcTrans.position - targetTrans.position);

        if (sqrCurrentDist <= sqrDist && sqrCurrentDist <= currentDistance)
        {
            currentDistance = sqrCurrentDist;
            return true;
        }

        return false;
    }

    public BaseAIPathInfo GetNpcPathPoint(M2CombatCharacterBase owner)
    {
        if (UseEnableInteraction == false)
            return null;

        var posRot = Vector4.zero;
        // Only outpost towns supply a path. Elsewhere posRot stays zero and the method returns
        // null.
        if (TownType.Outpost == WorldMgr.Instance.CurrentTownType)
        {
            var controller = WorldMgr.Instance.GetOutpostController();
            posRot = controller.GetFunctionCharacterPath(NowNavigationFunction);
        }

        if (posRot == Vector4.zero)
            return null;

        var posMe = owner.Tm.position;
        // This point, built from posRot itself, is returned when the candidate list is empty.
        BaseAIPathInfo result = new AIGroundPathInfo(VectorUtil.ToVec3(posRot));
        float minDis = float.MaxValue;
        List<BaseAIPathInfo> pList = GCombatHelper.GetListPathPoint(owner, posRot);

        if (pList.Count > 0)
        {
            for (int i = 0; i < pList.Count; ++i)
            {
                // Squared distances from the owner pick the closest candidate, following the
                // owner's height-ignore setting.
                float dis = GCombatHelper.SqrDistance(posMe, pList[i].GetPosition(), owner.IsHeightIgnored);
                if (minDis > dis)
                {
                    result = pList[i];
                    minDis = dis;
                }
            }
        }

        mInteraction.NavigationEndTarget = result.GetPosition();

        return result;
    }
}
