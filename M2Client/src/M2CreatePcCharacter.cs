/*
 * Represents a character posed on character-creation screens: a combat character with no
 * navigation agent and a CREATE_PC UI animation controller. Each intro works as an init-then-play
 * pair. InitIntroAnim finds the class's "<CLASS>_INTRO" skill effect and sets up its motion, and
 * PlayIntroSkillFx fires it. InitFactionIntroSkillFx and PlayIntroFactionIntroSkillFx do the same
 * with GROUPSELECT_INTRO. Each play method returns the effect's action-cancellable time, or 0 when
 * its init found no description.
 */
using SytaVia;

public class M2CreatePcCharacter : M2CombatCharacterBase
{
    SkillFxDesc mIntroSkillDesc;
    SkillFxDesc mFactionIntroSkillFx;

    public M2CreatePcCharacter() { }

    public override M2ObjectType Type => M2ObjectType.CreatePcCharacter;

    public override void InitComponent()
    {
        base.InitComponent();

        Stat = new UnitStat(100);
        MoveSystem.Agent.enabled = false;
    }

    public override void SetCombatType(CombatType combatType)
    {
        CombatType = combatType;
        // The animation controller is rebuilt for the new combat type, and the height is refreshed
        // afterwards.
        AnimSystem.InitAnimationControllerUI(BasicForm, combatType, CharacterAnimationType.CREATE_PC);
        UpdateHeight();
    }

    public void InitIntroAnim(int classId)
    {
        var create_Pc_Class_Data = M2TableDB.PC_Class.GetDataByID(classId);
        // The key is the class's CLASS column plus "_INTRO"; a CLASS of WARRIOR, for example,
        // looks up WARRIOR_INTRO.
        var defaultSkilldesc = SkillFxManager.Instance.QuerySkillFxDesc(this, string.Format("{0}_INTRO", create_Pc_Class_Data.CLASS));
        mIntroSkillDesc = defaultSkilldesc;
        // On a miss, no intro animation is set up and PlayIntroSkillFx returns 0.
        if (mIntroSkillDesc == null)
            return;

        // The intro animation uses the motion named by the effect description, so the animation
        // and the effect stay in step.
        AnimSystem.InitCreatePcIntroAnim(CombatType, create_Pc_Class_Data.CLASS, mIntroSkillDesc.Data.MotionName);
    }

    public float PlayIntroSkillFx()
    {
        if (mIntroSkillDesc != null)
        {
            FireSkillFx(mIntroSkillDesc);
            // Returns ActionCancellableTime from the description, not the full effect length.
            return mIntroSkillDesc.ActionCancellableTime;
        }
        return 0.0f;
    }

    public void InitFactionIntroSkillFx()
    {
        var defaultSkilldesc = SkillFxManager.Instance.QuerySkillFxDesc(this, "GROUPSELECT_INTRO");
        mFactionIntroSkillFx = defaultSkilldesc;
        // On a miss, no faction animation is set up and the play method returns 0.
        if (mFactionIntroSkillFx == null)
            return;

        AnimSystem.InitCreatePcFactionIntroAnim(mFactionIntroSkillFx.Data.MotionName);
    }

    public float PlayIntroFactionIntroSkillFx()
    {
        if (mFactionIntroSkillFx != null)
        {
            FireSkillFx(mFactionIntroSkillFx);
            return mFactionIntroSkillFx.ActionCancellableTime;
        }
        return 0.0f;
    }
}
