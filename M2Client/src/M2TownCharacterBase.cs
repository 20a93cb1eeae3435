/*
 * Abstract base for characters walking in town. It uses the town animation set, the Friend
 * collider layer, avoidance priority 10, a configured display distance and move speed 4.5. Init
 * names the character and spawns its name label and balloon. PlayTownAnim shows a balloon for idle
 * and talk animations before playing them. TryInteraction faces the player, plays the talk
 * animation and a random voice line chosen by gender.
 */
using System;
using SytaVia;
using UnityEngine;

public abstract class M2TownCharacterBase : M2CharacterBase
{
    #region [Public]

    #endregion

    #region [Protected]

    protected M2TownCharacterBase() { }

    protected override bool mIsTownNpc { get { return true; } }

    #endregion

    #region [Public : M2CharacterBase]

    public override void SetCombatType(CombatType combatType)
    {
        CombatType = combatType;
        AnimSystem.InitAnimationControllerUI(BasicForm, combatType, CharacterAnimationType.TOWN);
        UpdateHeight();
    }

    public override void InitComponent()
    {
        base.InitComponent();

        CharacterInfo.SetColliderLayer(SceneLayer.Friend);
        MoveSystem.AvoidancePriority = 10;

        DisplayMaxDistance = M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_TOWN_CHARACTER;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    #endregion

    #region [Public : M2Object]

    public override void OnSpawn()
    {
        base.OnSpawn();
        MoveSystem.Speed = 4.5f;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
    }

    #endregion

    #region [Public : Town Character]

    public virtual float PlayTownAnim(TownAnimType type)
    {
        if (type == TownAnimType.IDLE || type == TownAnimType.TALK)
        {
            // While visiting, the host player's buildings decide the balloon event; otherwise the
            // local player's do. The TOWN event is used when that player has a building to
            // restore, and Idle otherwise.
            var player = User.Instance.IsVisit == false ? Player.Instance : HostPlayer.Instance;
            var hasRestoreBuilding = player.HasRestoreBuilding();
            UIBalloonDialog.ShowBalloonDialog(BalloonDialog, hasRestoreBuilding ? UIBalloonDialog.EventType.TOWN : UIBalloonDialog.EventType.Idle);
        }
        // Returns whatever float the animation system reports for the played animation.
        return AnimSystem.PlayTownAnim(type);
    }

    public void Init(string name)
    {
        ObjectName = name;
        UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
    }

    #endregion

    public virtual void TryInteraction(M2CharacterBase player)
    {
        LookAt(player.Tm);
        PlayTownAnim(TownAnimType.TALK);

        if (Gender == Gender.FEMALE)
        {
            // Random.Range with int bounds excludes the upper bound, so the index stays inside the
            // array. Characters of any other gender play no voice.
            int rand = UnityEngine.Random.Range(0, GM2Enum.SE_BA_PC_FEMALE_WIN.Length);
            SoundMgr.Instance.PlaySoundEffect(SoundGroup.VOICE, GM2Enum.SE_BA_PC_FEMALE_WIN[rand], 1f, 0f);
        }
        else if (Gender == Gender.MALE)
        {
            int rand = UnityEngine.Random.Range(0, GM2Enum.SE_BA_PC_MALE_WIN.Length);
            SoundMgr.Instance.PlaySoundEffect(SoundGroup.VOICE, GM2Enum.SE_BA_PC_MALE_WIN[rand], 1f, 0f);
        }
    }
}
