/// <summary>
/// Icon managers for land isles. The plain land manager shows nothing. The root manager scans the
/// player's lands for events and produce, and adds a help icon when Player.HasLandEventHelp is
/// true.
/// </summary>
public class SkyIsleIconLandMgr : SkyIsleIconMgr
{
    internal SkyIsleIconLandMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}
    public override void UpdateIcon(){}
}

public class SkyIsleIconLandRootMgr : SkyIsleIconMgr
{
    internal SkyIsleIconLandRootMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}

    public override void UpdateIcon()
    {
        // While visiting, the method returns before touching the type list, so the current icons
        // stay as they are.
        if(User.Instance.IsVisit) {
            return;
        }

        ResetIconType();

        bool bHasEvent = false;
        bool bHasProduce = false;
        foreach(var land in Player.Instance.LandDic) {
            M2Client.LandData landData = land.Value;
            if(landData == null || landData.TableId <= 0) {
                continue;
            }

            if (bHasEvent == false) {
                bHasEvent = landData.HasLandEvent();
            }

            if (bHasProduce == false) {
                bHasProduce = land.Value.IsProduce();
            }

            // Stops scanning once both flags are set, since later lands cannot change them.
            if (bHasEvent == true && bHasProduce == true) {
                break;
            }
        }

        // Icon slots are filled in this order: event, harvest, then help.
        if (bHasEvent) {
            mShowIconTypes.Add(SkyIsleIconType.LAND_EVENT);
        }
        if (bHasProduce) {
            mShowIconTypes.Add(SkyIsleIconType.HARVEST);
        }
        if (Player.Instance.HasLandEventHelp()) {
            mShowIconTypes.Add(SkyIsleIconType.LANDEVENT_HELP);
        }

        CreateIcon();
        DeleteIcon();
        UISkyIsleInfo.IconGrid.RepositionImmediately();
    }
}
