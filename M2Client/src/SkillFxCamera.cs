/*
 * Base for skill camera sequences: Create picks a file-driven or data-driven subclass, and each
 * Update asks AvailablePlayCamera whether this skill may drive the camera, lets the subclass play
 * a frame, then claims or releases camera ownership. The static CurrentCameraOwner is shared by
 * all instances, and while it is set, other creators are refused unless an earlier rule in
 * AvailablePlayCamera lets them through. State goes Ready on Init, Playing while frames play, and
 * Stopped after StopCamera, which hands the camera back to the orbit rig unless another owner
 * holds it or SetKeepCamera asked to keep it.
 */
using System;
using UnityEngine;

public abstract class SkillFxCamera
{
    // 클라이언트 AI 시전 스킬에서도 카메라 연출을 하고 싶을때.
    public static bool ForceEnableSkillFxCamera = false;


    public static M2CombatCharacterBase CurrentCameraOwner { get; private set; }
    public static bool IsPlayingCameraOwnerCharacter(M2CharacterBase character)
    {
        if (CurrentCameraOwner == null)
            return false;

        return CurrentCameraOwner.ObjectKey == character.ObjectKey;
    }

    public static void SetCameraOwnerCharacter(M2CombatCharacterBase character)
    {
        CurrentCameraOwner = character;
    }

    public static void ResetCameraOwner()
    {
        CurrentCameraOwner = null;
    }

    protected SkillFx mSkillFx;
    protected State mState;
    private bool mKeepCamera;

    public virtual void Init()
    {
        mState = State.Ready;
    }

    public abstract void Release();
    public abstract bool HasCameraData();
    public abstract float GetLastRotY();

    // 생성
    public static SkillFxCamera Create(SkillFxData data, SkillFx fx)
    {
        // Returns null for other play types, or when the chosen type has no file name or no camera
        // entries, so callers must handle a missing camera.
        switch (data.CameraPlayType)
        {
            case SkillFxCameraPlayType.FBX_ANIMATION:
            {
                if (string.IsNullOrEmpty(data.CameraFbxAnimationFileName))
                    return null;
                
                return new SkillFxCamera_FbxAnimation(data, fx);
            }
            case SkillFxCameraPlayType.DATA_ANIMATION:
            {
                if (data.Cameras == null || data.Cameras.Count == 0)
                    return null;
                
                return new SkillFxCamera_DataAnimation(data, fx);
            }
        }
        return null;
    }

    protected SkillFxCamera(SkillFx fx)
    {
        mSkillFx = fx;
    }
 
    // 카메라를 플레이해도 되는지
    public bool AvailablePlayCamera()
    {
        // Rules are checked in order and the first match decides; they judge the skill's owner,
        // not the casting character.
        M2CombatCharacterBase skillCreator = mSkillFx.Character.Owner;

        bool isBattlePage = (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle);

        // Multiplayer contents allow restricted-input battle pages and monster skills in major
        // quests, and outside the result pages refuse every creator but the hero.
        if (GBattleZoneHelper.IsMultiPlayContents())
        {
            //! 입력이 제한된 전투 페이지에서는 기존룰 무시하고 스킬연출이 가능하게 조치
            if (isBattlePage && M2.UI.IsRestrictInput())
            {
                return true;
            }
            // 퀘스트 스테이지에서는 몬스터 전용 연출 스킬 처리
            else if (GBattleZoneHelper.StageType == SytaVia.StageType.MajorQuest && skillCreator.Type == M2ObjectType.Monster)
            {
                return true;
            }
            // 결과 페이지가 아니면 히어로 외의 스킬 카메라는 스킵.
            else if (skillCreator.Type != M2ObjectType.Hero && M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_RealTime_Result && M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Raid_Result)
            {
                return false;
            }
        }

        // Boss and finish cameras take priority: during them only a boss's skill or the finish
        // camera's owner may play.
        if (LevelController.Instance != null)
        {
            //! 보스 카메라가 실행되고 있을 때
            if (LevelController.Instance.IsPlayingBossCamera)
            {
                return mSkillFx.Character.IsBoss;
            }
            //! 마무리 카메라가 실행되고 있을 때
            else if (LevelController.Instance.IsPlayingFinishCamera)
            {
                return LevelController.Instance.FinishCameraOwner == skillCreator;
            }
            // 강제로 스킬 카메라를 요청
            else if (ForceEnableSkillFxCamera == true)
            {
                return true;
            }
        }

        //! 스킬 카메라가 실행되고 있을 때
        if (CurrentCameraOwner != null && CurrentCameraOwner != skillCreator)
            return false;

        // On the battle page, raids and touch mode never play skill cameras.
        if (isBattlePage) {
            if (GBattleZoneHelper.StageType == SytaVia.StageType.RAID) {
                return false;
            }

            //! 터치 모드에서는 카메라가 요청이 와도 무시한다.(페이지끼리 조회할 때 스킬 카메라가 실행되지 않게 함)
            OrbitGameObject orbit = OrbitGameObject.Instance;
            if (orbit != null && orbit.Data.TouchMode)
                return false;
        }

        //플레이어인가
        if (skillCreator.Type == M2ObjectType.Hero)
            return true;

        // Friends play only signature or bust skills; other non-hero creators follow the common
        // Fx's own setting and get none without it.
        if (skillCreator.Type == M2ObjectType.Friend)
        {
            if (mSkillFx.SkillData != null && mSkillFx.SkillData.IsSignatureOrBustSkill)
                return true;
        }
        else
        {
            var fxObj = mSkillFx.GetCommonFx();
            if (fxObj != null)
                return fxObj.IsEnableSkillFxCamera();
        }
        
        return false;
    }

    // Update
    public bool Update(float time)
    {
        bool camPlayed = false;

        if (AvailablePlayCamera())
            camPlayed = UpdateCamera(time);

        // Each frame that plays claims ownership again; any frame that doesn't goes through
        // StopCamera.
        if (camPlayed)
        {
            SetCameraOwnerCharacter(mSkillFx.Character.Owner);
            mState = State.Playing;
        }
        else
        {
            StopCamera();
        }

        return camPlayed;
    }

    // 카메라 중지
    public void StopCamera()
    {
        if (mState == State.Playing)
        {
            // Ownership held by another creator means this camera must leave the shared camera and
            // orbit alone.
            bool otherOwnerPlaying = CurrentCameraOwner != null && CurrentCameraOwner != mSkillFx.Character.Owner;
            bool restorePlayerCamera = CurrentCameraOwner != null && otherOwnerPlaying == false;

            // Ownership is cleared only when no other owner's camera holds it.
            if (otherOwnerPlaying == false)
                ResetCameraOwner();

            OrbitGameObject orbit = OrbitGameObject.Instance;
            if (orbit != null && otherOwnerPlaying == false)
            {

                // NOTE : LevelController에서 강제로 orbit.enabled = false; 하기때문에, 예외처리를 해줘야 한다.
                // 스킬 카메라가 조정한 orbit Camera를 원래대로 되돌림. 스킬카메라에서 orbit.Cam을 조정할 때 orbit.Cam의 id를 바꾸는 작업도 했음
                if (orbit.enabled == false || restorePlayerCamera == true)
                {
                    Transform camTm = orbit.Cam.transform;
                    // Reparents the camera under the orbit rig; with mKeepCamera set it stays
                    // where the skill left it and the orbit isn't re-enabled.
                    if (camTm.parent != orbit.transform)
                        camTm.SetParent(orbit.transform);
                    if (mKeepCamera == false)
                    {
                        camTm.ResetLocal();
                        orbit.enabled = true;
                        orbit.ForceUpdate();
                    }
                }
            }
        }

        // Stopped is set even when nothing was playing, so IsStopped turns true after any Update
        // that didn't play.
        mState = State.Stopped;
    }


    // 카메라 재생중인지
    public bool IsPlayingCamera()
    {
        return mState == State.Playing;
    }

    public bool IsStopped()
    {
        return mState == State.Stopped;
    }

    public void SetKeepCamera(bool keep)
    {
        mKeepCamera = keep;
    }

    protected abstract bool UpdateCamera(float time);

    protected enum State
    {
        Ready,
        Playing,
        Stopped,
    }
}
