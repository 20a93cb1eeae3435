/*
 * Represents the world-map sky isle that opens dispatch content. Init tints it with the barrack's
 * dye colors and places it from the spawn point. UpdateUI first disables the isle, then re-enables
 * it only once the player's town level meets the dispatch opening level, showing the team
 * indicator and event icon; otherwise it shows the required level. Awake registers a handler so
 * that a successful end-dispatch answer refreshes the UI. The isle counts as visible only while
 * the world map targets the land root.
 */
using UnityEngine;
using M2Share.Packet;
using SytaVia;
using M2Share.Packet.CGPacket;

public class M2DispatchSkyIsle : M2SkyIsle
{
    public M2DispatchSkyIsle()
    {
    }

    public override M2ObjectType Type => M2ObjectType.SKYISLE_START;

    public void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndDispatchAnsPacketId, new System.Action<PacketBase>(EndDispatchAnsPacketHandler));
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        M2Client.BuildingData building_data = Player.Instance.GetBuildingData(BuildingCategory.BARRACK);
        // Without a barrack, the isle keeps its default colors.
        if (building_data != null)
        {
            var defaultColor_RoofColor = GBuildingHelper.GetColor(building_data, PageBuildingDyeing.BuildingColorPart.A);
            var defaultColor_MainColor = GBuildingHelper.GetColor(building_data, PageBuildingDyeing.BuildingColorPart.B);

            SetColor(defaultColor_RoofColor, defaultColor_MainColor);
        }

        Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_DISPATCH);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        // Reset first so that an isle below the opening level stays disabled with no indicator.
        SetEnable(false);
        SkyIsleInfo.SetIndicator(false);

        if (GDispatchHelper.IsDispatchOpen((short)Player.Instance.TownLevel))
        {
            SetEnable(true);

            // The plate indicator follows AllTeamIndicatorCheck and is set on both branches, so it
            // never keeps a stale state.
            if (GDispatchHelper.AllTeamIndicatorCheck())
            {
                SkyIsleInfo.NormalPlateRoot.Indicator.SetVisible(true);
            }
            else
            {
                SkyIsleInfo.NormalPlateRoot.Indicator.SetVisible(false);
            }

            // The event icon is shown when a HASTE_TEAM_END operation event exists.
            bool existEvent = Player.Instance.HasOperationEvent(OperationEventType.HASTE_TEAM_END, false);

            SkyIsleInfo.SetEventIcon(existEvent);
        }
        else
        {
            // A locked isle shows the required town level in the disabled color.
            SkyIsleInfo.SetSubText(M2Util.OutputStringFormat(M2StrID.REQUIRE_TOWN_LEVEL, GDispatchHelper.DispatchOpenLevel()), GUIColor.SKyIsleInfo_Disable);
        }
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot;
    }

    void EndDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndDispatchAnsPacket response = recvedPacket as GCEndDispatchAnsPacket;

        // Any error code other than SUCCESS leaves the UI as it was.
        if ((int)response.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            UpdateUI();
        }
    }
}
