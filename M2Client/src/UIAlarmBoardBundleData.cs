/*
 * One alarm line: an actor icon and name, plus an optional arrow and target. ReserveDeadAlarm and
 * ReserveSpawnAlarm fill in the content and deactivate the object. Show parents the object under a
 * slot, stores the disable callback, replays every tweener and starts a coroutine that hides it
 * after 5 realtime seconds. That hide fires the callback so the board releases the entry. MoveSlot
 * reparents an entry that is already visible and replays only its position tween.
 */
using System.Collections;
using UnityEngine;

public class UIAlarmBoardBundleData : MonoBehaviour
{
    public UIClassAttributeRole   ActorClassIcon;
    public UITexture              ActorObjectIcon;
    public UILabel                ActorLabel;

    public GameObject             TargetRoot;
    public UISprite               Arrow;
    public UIClassAttributeRole   TargetClassIcon;
    public UITexture              TargetObjectIcon;
    public UILabel                TargetLabel;

    /// <summary>
    /// Collected in Awake, including tweeners on inactive children.
    /// </summary>
    private UITweener[]           mTweeners;
    private TweenPosition         mTweenPosition;
    /// <summary>
    /// The board's release callback, set by Show. It runs on every disable of this object.
    /// </summary>
    private System.Action<UIAlarmBoardBundleData> mOnDisable;

    void Awake()
    {
        mTweenPosition  = this.GetComponent<TweenPosition>();
        mTweeners       = GetComponentsInChildren<UITweener>(true);
    }

    private void OnDisable()
    {
        // The Reserve methods deactivate the object before the board appends it again. As a
        // result, the removal done through this callback happens first, and the reused entry stays
        // listed.
        mOnDisable?.Invoke(this);
    }

    public void ReserveDeadAlarm(M2CombatCharacterBase attacker, M2CombatCharacterBase target)
    {
        // Deactivating here lets Show's SetActive(true) start the entry fresh, and makes ShowAlarm
        // treat the entry as new rather than moving it.
        gameObject.SetActive(false);
        TargetRoot.SetActive(true);

        // The board queues no entry for a null actor or target (UIAlarmBoard.ReserveDeadAlarm).
        if (attacker == null || target == null)
            return;

        // The colour follows the attacker's side. SceneLayer.Friend uses the friendly colour for
        // both labels and the arrow; every other layer uses the enemy colour.
        if (attacker.Layer == SceneLayer.Friend)
        {
            var ownerColor  = GUIColor.ALARM_BOARD_FRIENDLY;
            ActorLabel.color    = ownerColor;
            Arrow.color         = ownerColor;
            TargetLabel.color   = ownerColor;
        }
        else
        {
            var enemyColor  = GUIColor.ALARM_BOARD_ENEMY;
            ActorLabel.color    = enemyColor;
            Arrow.color         = enemyColor;
            TargetLabel.color   = enemyColor;
        }

        ActorClassIcon.gameObject.SetActive(true);
        ActorClassIcon.SetAttribute(attacker.Attribute);
        ActorClassIcon.SetRole(attacker.ClassRole);

        ActorObjectIcon.gameObject.SetActive(false);
        ActorLabel.text = attacker.ObjectName;

        // Monster and Summon targets use the monster table icon, but only Monster uses the
        // monster-death text. PC and NPC targets show a class icon. Any other kind still sets the
        // text and logs an error.
        switch (target.ObjectKey.Kind)
        {
            case SytaVia.StageObjectKind.Monster:
                {
                    TargetClassIcon.gameObject.SetActive(false);
                    TargetObjectIcon.gameObject.SetActive(true);
                    var monsterData         = M2TableDB.Monster.GetDataByID((int)target.TableId);
                    TargetObjectIcon.mainTexture = ResourceMgr.LoadTexture(monsterData.ICON);
                    TargetLabel.text        = M2Util.OutputStringFormat(M2StrID.PVP_MONSTER_DEAD_NOTIFY,
                                                                           target.ObjectName);
                    break;
                }
            case SytaVia.StageObjectKind.Summon:
                {
                    TargetClassIcon.gameObject.SetActive(false);
                    TargetObjectIcon.gameObject.SetActive(true);
                    var monsterData         = M2TableDB.Monster.GetDataByID((int)target.TableId);
                    TargetObjectIcon.mainTexture = ResourceMgr.LoadTexture(monsterData.ICON);
                    TargetLabel.text        = M2Util.OutputStringFormat(M2StrID.PVP_CLASS_DEAD_NOTIFY,
                                                                           target.ObjectName);
                    break;
                }
            case SytaVia.StageObjectKind.PC:
            case SytaVia.StageObjectKind.NPC:
                {
                    TargetClassIcon.gameObject.SetActive(true);
                    TargetClassIcon.SetAttribute(target.Attribute);
                    TargetClassIcon.SetRole(target.ClassRole);
                    TargetObjectIcon.gameObject.SetActive(false);
                    TargetLabel.text        = M2Util.OutputStringFormat(M2StrID.PVP_CLASS_DEAD_NOTIFY,
                                                                           target.ObjectName);
                    break;
                }
            default:
                {
                    TargetClassIcon.gameObject.SetActive(false);
                    TargetObjectIcon.gameObject.SetActive(false);
                    TargetLabel.text        = M2Util.OutputStringFormat(M2StrID.PVP_CLASS_DEAD_NOTIFY,
                                                                           target.ObjectName);
                    Debug.LogErrorFormat("StageObjectKind이 잘못된 값 입니다. : {0}", target.ObjectKey.Kind);
                    break;
                }
        }
    }

    public void ReserveSpawnAlarm(M2CombatCharacterBase spawn)
    {
        gameObject.SetActive(false);
        TargetRoot.SetActive(false);

        if (spawn == null)
            return;

        // A spawn has no side, so the actor label is white.
        ActorLabel.color    = Color.white;

        // Only Monster is handled. Other kinds hide both icons, still set the text, and log an
        // error.
        switch (spawn.ObjectKey.Kind)
        {
            case SytaVia.StageObjectKind.Monster:
                {
                    ActorClassIcon.gameObject.SetActive(false);
                    ActorObjectIcon.gameObject.SetActive(true);
                    var monsterData         = M2TableDB.Monster.GetDataByID((int)spawn.TableId);
                    ActorObjectIcon.mainTexture = ResourceMgr.LoadTexture(monsterData.ICON);
                    ActorLabel.text         = M2Util.OutputStringFormat(M2StrID.PVP_MONSTER_SPAWN_NOTIFY,
                                                                           spawn.ObjectName);
                    break;
                }
            default:
                {
                    ActorClassIcon.gameObject.SetActive(false);
                    ActorObjectIcon.gameObject.SetActive(false);
                    ActorLabel.text         = M2Util.OutputStringFormat(M2StrID.PVP_MONSTER_SPAWN_NOTIFY,
                                                                           spawn.ObjectName);

                    Debug.LogErrorFormat("StageObjectKind이 잘못된 값 입니다. : {0}", spawn.ObjectKey.Kind);
                    break;
                }
        }
    }

    public void Show(Transform slot, System.Action<UIAlarmBoardBundleData> onDisable)
    {
        // The callback is stored before activation so that any disable from now on releases this
        // entry from the board.
        transform.parent        = slot;
        mOnDisable              = onDisable;

        gameObject.SetActive(true);

        for (int i = 0; i < mTweeners.Length; ++i)
        {
            mTweeners[i].ResetToBeginning();
            mTweeners[i].PlayForward();
        }

        this.SafeCoroutine(Co_Show());
    }

    private IEnumerator Co_Show()
    {
        // A realtime wait, so the 5-second display time ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(5f);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// The hide timer started by Show keeps running; only the position tween is restarted.
    /// </summary>
    public void MoveSlot(Transform slot)
    {
        transform.parent    = slot;

        if (mTweenPosition != null)
        {
            mTweenPosition.ResetToBeginning();
            mTweenPosition.PlayForward();
        }
    }
}
