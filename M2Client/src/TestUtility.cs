/*
 * Static switches and helpers for testing that build a local player and NPC data without a server.
 * CreateTempPlayerInstance fills a PcData, a gender-based look, one class entry per PC_Class table
 * row and a town set into a UserCommonData. It then reuses User.Instance or creates a GameObject
 * to host a new User, and builds, initialises and marks as demo that user's Player.
 * CreateTempNpcClassData depends on that Player existing and adds the NPC to its NpcDic under the
 * given database id. Both rely on the tables in M2TableDB being loaded.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share;
using UnityEngine;
using PcClassData = SytaVia.PcClassData;
using PcData = SytaVia.PcData;
using TownData = SytaVia.TownData;

public static class TestUtility
{
    public static bool Testing = false;
    public static bool EnableFinishCamera = false; // 피니쉬 액션 사용 여부

    public static UIWidget BossNamePlateWidget;

    public static bool ForceNpcCommonFx = false;
    public static bool TestingAndForceNpcCommonFx
    {
        // The force flag takes effect only while Testing is also on.
        get => Testing && ForceNpcCommonFx;
    }

    public static bool DisableSceneContent = false; // Scene Content 비활성화

    public static void CreateTempPlayerInstance(Gender gender, int classId, string groupName = "DEBUG")
    {
        PcData pcData = new PcData();
        // Keeps the current user's id when a User already exists; otherwise Id stays at its
        // default.
        if (User.Instance != null)
            pcData.Id = User.Instance.Id;
        pcData.Gender = gender;
        pcData.Faction = Faction.NEUTRAL;
        pcData.Name = "Player";

        BasicInfo basicInfo  = new BasicInfo();
        // Male players get hair and face id 101, all others id 1; both use white hair and skin
        // packed by ColorToInt.
        if (gender == Gender.MALE)
        {
            basicInfo.CustomizeData = new BaseCustomizeData
                {
                    HairTableId = 101,
                    FaceTableId = 101,
                    HairColor = M2Math.ColorToInt(new Color(1, 1, 1)),
                    SkinColor = M2Math.ColorToInt(new Color(1, 1, 1)),
                };
        }
        else
        {
            basicInfo.CustomizeData = new BaseCustomizeData
                {
                    HairTableId = 1,
                    FaceTableId = 1,
                    HairColor = M2Math.ColorToInt(new Color(1, 1, 1)),
                    SkinColor = M2Math.ColorToInt(new Color(1, 1, 1)),
                };
        }

        basicInfo.PcClassData = new List<PcClassData>();
        // Each table row becomes one class at its base grade and level 1, with Id and ClassId both
        // set to the row ID.
        foreach (var kvp in M2TableDB.PC_Class.rowsByID)
        {
            PC_Class_Data tableData = kvp.Value;
            PcClassData classData   = new PcClassData
                {
                    Id = (int)tableData.ID,
                    ClassId = (int)tableData.ID,
                    Grade = (byte)tableData.BASE_GRADE,
                    Level = 1,
                };
            basicInfo.PcClassData.Add(classData);
        }

        // Takes the first key the enumeration yields and stops; an empty table leaves TownSetId at
        // its default.
        foreach (var kvp in M2TableDB.Town_Set.rowsByID)
        {
            basicInfo.TownSetId = (short)kvp.Key;
            break;
        }

        var userCommonData      = new UserCommonData();
        userCommonData.BasicInfo = basicInfo;
        userCommonData.PcData    = pcData;
        userCommonData.TownData  = new TownData();
        userCommonData.DeckId    = new DeckId() {};

        var inst = User.Instance;
        if (inst == null)
        {
            GameObject go = new GameObject("Test User");
            inst = go.AddComponent<User>();
        }
        // Marks the player data as built locally rather than received.
        inst.HasServerData = false;
        inst.Player = new Player(inst, userCommonData, groupName);
        // Runs the Player's init functions after it is attached to the user.
        inst.Player.CallInitFuncs();

        // 데모 버전의 경우 : fake 유저이므로 실제 static 값 Setting 을 해준다.
        inst.Player.SetMarkState(ClientMarkState.IsDemo, true);
    }

    public static M2Client.NpcClassData CreateTempNpcClassData(int classId, int characterTableId, int armorId, int dbId)
    {
        // Returns null when no Player exists yet, for example before CreateTempPlayerInstance has
        // run.
        if (Player.Instance == null)
            return null;

        var player = Player.Instance;
        var classData = new SytaVia.NpcClassData()
            {
                ClassId = classId,
                Grade = 1,
                Level = 1,
                SkillDataList = new List<BaseSkillData>(),
                Id = dbId,
            };

        var npcClassData = new M2Client.NpcClassData(player, classData);
        // dbId serves as both the data Id and the NpcDic key.
        player.NpcDic.Add(dbId, npcClassData);

        return npcClassData;
    }

    // 피니쉬액션 테스트용 파일 명
    public static string FinishCameraDataName = "DATA_PREFAB@FINISH_NORMAL_01";
}
