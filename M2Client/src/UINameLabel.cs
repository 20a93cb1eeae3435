/*
 * Sets a floating name label's text, color, font size, background and height from the target's
 * object type.
 */
using UnityEngine;
using SytaVia;

public class UINameLabel : UIObject
{
    public GameObject BackgroundObject;
    public UILabel Label;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.NameLabel;
        }
    }

    public override void Init(M2Object obj)
    {
        // The default offset is applied before SetDataByType, so the combat building case can
        // override it with its lower offset.
        ResetLocalOffset();

        Label.text = obj.ObjectName;

        SetDataByType(obj.Type);

        base.Init(obj);
    }

    void SetDataByType(M2ObjectType type)
    {
        bool hasBackground = false;

        // Most world and battle types use font size 20, and town and outpost types use 24.
        switch (type)
        {
            case M2ObjectType.EnemyPlayer:
            {
                Label.color = GUIColor.EnemyPlayerNameColor;
                Label.fontSize = 20;
            }
            break;

            case M2ObjectType.EnemyNpc:
            {
                Label.color = GUIColor.EnemyPlayerNameColor;
                Label.fontSize = 20;
            }
            break;

            case M2ObjectType.BreakInFriend:
            {
                Label.color = GUIColor.BreakInFriendNameColor;
                Label.fontSize = 20;
            }
            break;

            case M2ObjectType.BreakInNpc:
            {
                Label.color = GUIColor.BreakInNpcNameColor;
                Label.fontSize = 20;
            }
            break;

            case M2ObjectType.Monster:
            {
                Label.color = GUIColor.StageMonsterNameColor;
                Label.fontSize = 20;
            }
            break;

            case M2ObjectType.RemotePlayer:
            {
                Label.color = GUIColor.DefaultNameColor;
                Label.fontSize = 20;
            }
            break;            

            case M2ObjectType.TownNpc:
            case M2ObjectType.TownLobbyNpc:
            case M2ObjectType.TownBuildingNpc:
            case M2ObjectType.TownFactionNpc:
            case M2ObjectType.TownHostPlayer:
            case M2ObjectType.OutpostNpc:
            {
                Label.color = GUIColor.TownNpcNameColor;
                Label.fontSize = 24;
            }
            break;

            case M2ObjectType.TownFriend:
            case M2ObjectType.OutpostPlayer:
            {
                Label.color = GUIColor.TownFriendNameColor;
                Label.fontSize = 24;
            }
            break;

            case M2ObjectType.Environment:
            {
                Label.color = GUIColor.EnvironmentNameColor;
                Label.fontSize = 24;
            }
            break;

            case M2ObjectType.AllyEnvironment:
            {
                Label.color = GUIColor.AllyEnvironmentNameColor;
                Label.fontSize = 24;
            }
            break;

            // These are the only types that show the background, and they also move the label 55
            // units down instead of up.
            case M2ObjectType.CombatTownBuilding:
            case M2ObjectType.CombatGuardTower:
            {
                hasBackground = true;
                Label.color = GUIColor.TownBattleBuildingNameColor;
                Label.fontSize = 20;
                LocalOffset = Vector3.up * -55f;
            }
            break;

            default:
            {
                Label.color = GUIColor.DefaultNameColor;
                // For an unlisted type, the font size follows whether a town is active, and an
                // error is logged naming the type.
                Label.fontSize = ((WorldMgr.Instance.CurrentTownType != TownType.None) ? 24 : 20);
                Debug.LogErrorFormat("ObjectType {0} is undefined for NameLabel.", type.ToString());
            }
            break;
        }

        BackgroundObject.SetActive(hasBackground);
    }

    public void ResetLocalOffset()
    {
        // 모든 Actor 높이 25
        LocalOffset = Vector3.up * 25f;
    }
} // UINameLabel
