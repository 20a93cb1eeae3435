/// <summary>
/// Puts a non-combat town outpost NPC into the scene. InitComponent puts its collider on the friend
/// layer, sets avoidance priority 10, and takes its display distance from the shared outpost
/// setting. OnSpawn sets its move speed to 4.5. Init stores the dialog data name and display name
/// and spawns the name label and balloon dialog. SetCombatType rebuilds the town animation
/// controller and refreshes the height.
/// </summary>
public class M2OutpostNpc : M2CharacterBase
{
    public string DialogDataName = string.Empty;

    public M2OutpostNpc()
    {
    }

    public override M2ObjectType Type { get { return M2ObjectType.OutpostNpc; } }

    public override void SetCombatType(SytaVia.CombatType combatType)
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
        DisplayMaxDistance = (int)M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_OUTPOST_CHARACTER;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnSpawn()
    {
        base.OnSpawn();
        MoveSystem.Speed = 4.5f;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
    }

    public void Init(string name, string dialogDataName)
    {
        this.DialogDataName = dialogDataName;

        ObjectName = name;

        UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
    }
}
