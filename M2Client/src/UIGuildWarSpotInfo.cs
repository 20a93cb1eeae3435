/*
 * Shows one guild war stage spot: entry counts, reward points, a selection mark, either the battle
 * result or a time, and a confirm or cancel button. SetSpotData combines the server's place data,
 * the GUILDWAR stage table row at PlaceId and the current guild war state. It stores PlaceId and
 * CanEnterParty for the two click handlers, which send stage info or stage cancel requests without
 * a callback.
 */
using M2;
using M2Share.Packet.CGPacket;
using System;
using UnityEngine;
using SytaVia;
using System.Collections.Generic;
using static M2TableDB;
using M2Network;
using M2Share;

public class UIGuildWarSpotInfo : MonoBehaviour
{
    public byte PlaceId;
    public int PlayerCount;
    public BattleResult BattleResult;
    public bool SelectSpot;
    public bool CanEnterParty;

    public UILabel Point;
    public UILabel[] MaxEntryCount;
    public UILabel CurrentEntryCount;
    public UISprite PickSprite;
    public UISprite VersusColorSprite;
    public UITexture BattleResultTexture;
    public GameObject ResultBackground;
    public UILabel TimeLabel;

    public UILabel ConfirmLabel;
    public UILabel CancelLabel;
    public GameObject ButtonRoot;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;

    /// <summary>
    /// Upper cap on the entry count shown, however large the stage's PLAYER_NUM is.
    /// </summary>
    private const int MAX_ENTRY_COUNT = 4;

    private const string ENTRY_COUNT_1_VS_1 = "BG_INFO_TITLE_001";
    private const string ENTRY_COUNT_2_VS_2 = "BG_INFO_TITLE_002";
    private const string ENTRY_COUNT_3_VS_3 = "BG_INFO_TITLE_003";
    private const string ENTRY_COUNT_4_VS_4 = "BG_INFO_TITLE_004";

    private const string BATTLE_RESULT_WIN = "LOCALIZATION@IMG_TXT_VICTORY_001";
    private const string BATTLE_RESULT_LOSE = "LOCALIZATION@IMG_TXT_DEFEAT_001";
    private const string BATTLE_RESULT_DRAW = "LOCALIZATION@IMG_TXT_DRAW_001";

    private void Awake()
    {
        // Both buttons are wired once here; what they send depends on fields that SetSpotData sets
        // later.
        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = OnClickCalcel;
    }

    public void SetSpotData(GuildWarPlace data, byte selectedStage, DateTime startTime)
    {
        List<Guild_War_Stage_Data> stageDatas = Guild_War_Stage.SelectByTYPE("GUILDWAR");
        // The stage table is indexed by PlaceId, so it needs PlaceId + 1 rows. For example,
        // PlaceId 3 needs at least four rows, or the spot hides.
        if (stageDatas == null || stageDatas.Count < data.PlaceId + 1)
        {
            gameObject.SetActive(false);
            return;
        }

        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        PlaceId = data.PlaceId;
        Guild_War_Stage_Data stageData = stageDatas[PlaceId];

        // Example: PLAYER_NUM 6 with 5 players gives maxEntry 4 and PlayerCount 4; PLAYER_NUM 2
        // with 1 player gives 2 and 1.
        int maxEntry = Mathf.Min(stageData.PLAYER_NUM, MAX_ENTRY_COUNT);
        PlayerCount = Mathf.Min(data.PlayerCount, maxEntry);

        MaxEntryCount[0].text = MaxEntryCount[1].text = maxEntry.ToString();
        CurrentEntryCount.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_FOWARD_SLASH_PROGRESS, PlayerCount, MaxEntryCount[0].text);

        // PLAYER_NUM 1 to 3 each pick their own sprite; any other value, including 0 or above 4,
        // uses the fourth.
        if (stageData.PLAYER_NUM == 1)
        {
            VersusColorSprite.spriteName = ENTRY_COUNT_1_VS_1;
        }
        else if (stageData.PLAYER_NUM == 2)
        {
            VersusColorSprite.spriteName = ENTRY_COUNT_2_VS_2;
        }
        else if (stageData.PLAYER_NUM == 3)
        {
            VersusColorSprite.spriteName = ENTRY_COUNT_3_VS_3;
        }
        else
        {
            VersusColorSprite.spriteName = ENTRY_COUNT_4_VS_4;
        }
        Point.text = stageData.WIN_REWARD_GUILDWAR_POINT.ToString();

        // Selected when selectedStage equals this PlaceId.
        SelectSpot = selectedStage == PlaceId;
        ConfirmLabel.text = SelectSpot == false ? M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_SELECT, StringType.UI) : M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_SELECT_CANCEL, StringType.UI);
        CancelLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_SELECT_CANCEL, StringType.UI);
        
        BattleResult = data.Result;

        // 결과가 떴는지 여부
        DateTime resultTime;
        GuildWarState currentState = GBattleZoneHelper.GetCurrentGuildWarState(TimeUtil.GetCurrentServerLocalDateTime(), out resultTime);
        bool isActiveTime = currentState == GuildWarState.PLAY;
        if (isActiveTime)
        {
            // A selected spot in the PLAY state offers only cancel and never party entry.
            if (SelectSpot)
            {
                // 선택 취소 버튼 띄우기
                ConfirmListener.gameObject.SetActive(false);
                CancelListener.gameObject.SetActive(true);
                CanEnterParty = false;
            }
            else
            {
                // 결투 참여 버튼 띄우기(지역선택시 한번 누른 적 있는지 확인), 결과 띄우기
                ConfirmListener.gameObject.SetActive(true);
                CancelListener.gameObject.SetActive(false);

                // Party entry needs fewer players than PLAYER_NUM, using the unclamped server
                // count, and selectedStage equal to 100; otherwise the confirm button reads as
                // peek.
                CanEnterParty = data.PlayerCount < stageData.PLAYER_NUM && selectedStage == 100;
                // 지역을 안 골랐으면 결투참여
                // 지역을 골랐으면 해당 지역에서 대칭 지역 참여되어있는지 확인, 없으면 관전, 있으면 결투참여
                // 열관 정보 나오기 전에 참여(지역선정)미참여 구분
                ConfirmLabel.text = CanEnterParty == false ? M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_PEEK, StringType.UI) : M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_SELECT, StringType.UI);
            }
        }
        else
        {
            // 관전 버튼으로만(결투 확인은 했음 결과 띄우기), 결과 띄우기, 전투 시간 대기시간 텍스트 띄우기
            ConfirmListener.gameObject.SetActive(true);
            CancelListener.gameObject.SetActive(false);
            CanEnterParty = false;
            ConfirmLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_PEEK, StringType.UI);
        }
        // The result area below shows only outside PLAY and with a result other than YET; in every
        // other case the time label shows instead.
        PickSprite.gameObject.SetActive(SelectSpot);
        

        // 시터 떼기 시간으로부터 지역별 플레이타임 받아서 전투시간 계산해서 텍스트로 보여줌
        if (isActiveTime || BattleResult == BattleResult.YET)
        {
            // 결과가 설정되어있지 않으면 승패 버튼은 보지 않고 시간 텍스트와 배경을 보여줌
            BattleResultTexture.gameObject.SetActive(false);
            ResultBackground.SetActive(false);

            TimeLabel.gameObject.SetActive(true);
        }
        else
        {
            // 결과가 설정되어 있으면 시간 텍스트는 보지 않고 승패 텍스쳐를 보여줌
            BattleResultTexture.gameObject.SetActive(true);
            ResultBackground.SetActive(true);

            TimeLabel.gameObject.SetActive(false);

            // WIN and LOSE load their own textures; every other result loads the draw texture.
            switch (BattleResult)
            {
                case BattleResult.WIN:
                    BattleResultTexture.mainTexture = LocalizeMgr.Instance.LoadTexture(BATTLE_RESULT_WIN);
                    break;
                case BattleResult.LOSE:
                    BattleResultTexture.mainTexture = LocalizeMgr.Instance.LoadTexture(BATTLE_RESULT_LOSE);
                    break;
                default:
                    BattleResultTexture.mainTexture = LocalizeMgr.Instance.LoadTexture(BATTLE_RESULT_DRAW);
                    break;
            }
        }

        // The time label text is computed even while hidden, as startTime plus PLAYTIME minutes.
        // For example, a start of 20:50 with PLAYTIME 15 gives hour 21 and minute 5.
        DateTime restEndDateTime = startTime.AddMinutes(stageData.PLAYTIME);
        TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_SPOT_START_TIME, restEndDateTime.Hour, restEndDateTime.Minute);
    }

    // 지역 선정 패킷 보내기(첫 선정 또는 선정취소하고 다시 선정은 GuildWarSelectStage사용, 전투 참여는 GuildWarGetStageInfo사용(어느 신청인지 알아야함)
    public void OnClickConfirm(GameObject obj)
    {
        // Sends this spot's PlaceId along with the CanEnterParty value from the latest
        // SetSpotData; no answer handler is passed.
        CGGuildWarGetStageInfoReqPacket packet = new CGGuildWarGetStageInfoReqPacket();
        packet.PlaceId = PlaceId;
        packet.EnterParty = CanEnterParty;
        GGameServer.Instance.Send(packet);
    }

    // 지역 선정 취소 패킷 보내기
    public void OnClickCalcel(GameObject obj)
    {
        // Always sends a cancel request for this PlaceId.
        CGGuildWarSelectStageReqPacket packet = new CGGuildWarSelectStageReqPacket();
        packet.IsCancel = true;
        packet.PlaceId = PlaceId;
        GGameServer.Instance.Send(packet);
    }
}
