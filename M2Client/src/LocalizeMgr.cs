/*
 * Serves as the single access point for language-dependent data. It holds a lazily built registry
 * of string tables keyed by StringType. It also has helpers that turn the currently selected
 * language into paths for fonts, atlases, prefabs, effects, textures, web-help entries and stage
 * dialog files. Most loaders fill a directory format with the language string, name the file as
 * base name, underscore, language, and hand both to ResourceMgr. Story dialogs are built by first
 * gathering boss, player and fellow data, then turning each XML row into a StoryDialogData whose
 * text comes from the gender-specific chat attribute for the selected language.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using SytaVia;
using StagePcData = M2Client.StagePcData;
using NpcClassData = M2Client.NpcClassData;

/********************************************************************
	created:    2018/10/12
	文件名:     LocalizeMgr.cs
	功能:       本地化管理
*********************************************************************/
public class LocalizeMgr
{
    /// <summary>
    /// Maps each string category to its loader. It is filled only by Init, so a StringType not
    /// registered there yields null or an empty table from the getters below.
    /// </summary>
    private Dictionary<StringType, LocalizeString> mLocalizeStringDic = new Dictionary<StringType, LocalizeString>(new StringTypeComparer());

    private static LocalizeMgr mInstance;
    /// <summary>
    /// Built on first access: the constructor runs and then Init registers every string table.
    /// Callers going through Instance therefore see a filled registry, while a bare new
    /// LocalizeMgr() leaves the registry empty because Init is private.
    /// </summary>
    public static LocalizeMgr Instance
    {
        get
        {
            if (null == mInstance)
            {
                mInstance = new LocalizeMgr();
                mInstance.Init();
            }
            return mInstance;
        }
    }
    /// <summary>
    /// Postfix used in place of the selected language by the vendor-type loaders and by
    /// CreateAndPlayFxFromLocal, so those resources always come from the ZH_TW folders.
    /// </summary>
    public const string DEFAULT_RES_POST_FIX = "ZH_TW";

    public LocalizeMgr() { }

    private void Init()
    {
        // Clearing first keeps the Add calls below from throwing on duplicate keys should Init run
        // again on the same instance.
        mLocalizeStringDic.Clear();

        // UI strings use a CSV-backed table over M2StrID with the NAME prefix.
        this.mLocalizeStringDic.Add(StringType.UI, new LocalizeStringCsv<M2StrID>(StringType.UI, LocalizeStringCsv.Prefix.NAME));
        // ERROR strings are keyed by ID rather than by name, and the extra arguments pair
        // M2ErrorStrID with ContentsErrorCode from SytaVia.dll, using UNDEFINED as the fallback
        // code.
        this.mLocalizeStringDic.Add(StringType.ERROR, new LocalizeStringCsvSyncExtend<M2ErrorStrID, SytaVia.ContentsErrorCode>(StringType.ERROR, LocalizeStringCsv.Prefix.ID, "SytaVia.dll", ContentsErrorCode.UNKNOWN));
        // Every category from here on is an XML-backed table with the NAME prefix, registered
        // under its own StringType.
        this.mLocalizeStringDic.Add(StringType.NORMAL, new LocalizeStringXml(StringType.NORMAL, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.ITEM, new LocalizeStringXml(StringType.ITEM, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.SKILL, new LocalizeStringXml(StringType.SKILL, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.NPC_NAME, new LocalizeStringXml(StringType.NPC_NAME, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.NOTICE, new LocalizeStringXml(StringType.NOTICE, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.MAIL, new LocalizeStringXml(StringType.MAIL, LocalizeStringXml.Prefix.NAME));
        this.mLocalizeStringDic.Add(StringType.MESSAGE, new LocalizeStringXml(StringType.MESSAGE, LocalizeStringXml.Prefix.NAME));
		this.mLocalizeStringDic.Add(StringType.PLAYER_NAME, new LocalizeStringXml(StringType.PLAYER_NAME, LocalizeStringXml.Prefix.NAME));
    }

    /// <summary>
    /// Exposes the registry for iteration; as with any Dictionary enumerator it becomes invalid if
    /// the registry changes, which in this class happens only in Init.
    /// </summary>
    public Dictionary<StringType, LocalizeString>.Enumerator GetLocalizeStringEnumerator()
    {
        return mLocalizeStringDic.GetEnumerator();
    }

    /// <summary>
    /// Returns null instead of throwing when the type was never registered, so callers must check
    /// the result.
    /// </summary>
    public LocalizeString GetLocalizeString(StringType type)
    {
        LocalizeString outValue = null;
        this.mLocalizeStringDic.TryGetValue(type, out outValue);
        return outValue;
    }

    /// <summary>
    /// 지정한 타입의 로컬라이즈 데이터를 가져온다.
    /// </summary>
    public Dictionary<string, M2StringData> GetLocalizedStringNameDic(StringType type)
    {
        // Starts as an empty dictionary so an unregistered type yields an empty result rather than
        // null.
        Dictionary<string, M2StringData> outValue = new Dictionary<string, M2StringData>();
        LocalizeString data = null;
        if (mLocalizeStringDic.TryGetValue(type, out data))
        {
            // Replaces the empty default with the table for the language chosen in OptionData; the
            // selection is read at call time, so a language switch changes later results.
            outValue = data.GetLocalizedStringDataDicByTable(OptionData.Instance.SelectLanguage);
        }
        return outValue;
    }

    /// <summary>
    /// Each directory format takes the language string as {0}; with ZH_TW the damage font folder
    /// becomes Patch/LOCALIZATION/ZH_TW/DamageFont/.
    /// </summary>
    private const string DAMAGE_FONT_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/DamageFont/";
    private const string STAGE_DIALOG_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/StageDialog/";
    private const string WEBHELP_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/WebHelp/";
    private const string PREFAB_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/Prefabs/";
    private const string TEXTURE_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/Textures/";
    private const string FONT_DIR_PATH_FORMAT = "Patch/LOCALIZATION/{0}/Font/";

    /// <summary>
    /// File names are base name, underscore, language: LOCALIZATION@FONT with ZH_TW gives
    /// LOCALIZATION@FONT_ZH_TW.
    /// </summary>
    private const string LOCALIZED_FILE_NAME_FORMAT = "{0}_{1}";

    /// <summary>
    /// 언어 별 데미지 폰트아틀라스
    /// </summary>
    public UIAtlas GetDamageFontAtlas()
    {
        // Folder and file name both follow the selected language, so under ZH_TW the atlas is
        // LOCALIZATION@LOCALIZATION_FONT_PREFAB_ZH_TW in the ZH_TW DamageFont folder.
        string languageStr = OptionData.Instance.SelectLanguageStr;

        string dir = string.Format(DAMAGE_FONT_DIR_PATH_FORMAT, languageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, "LOCALIZATION@LOCALIZATION_FONT_PREFAB", languageStr);

        return ResourceMgr.LoadComponentInData<UIAtlas>(dir, file);
    }

    /// <summary>
    /// NPC로 부터 스토리Dialog를 만들어낸다.
    /// </summary>
    public Queue<StoryDialogData> GetInteractionStoryDialogDataQueue(M2CharacterBase character, string[] dialogText)
    {
        Queue<StoryDialogData> storyDialogDataQueue = new Queue<StoryDialogData>();

        string srcCharacter = string.Empty;
        // Only the three town NPC kinds get a dialog; any other object type returns the empty
        // queue before a single line is built.
        switch (character.Type)
        {
            case M2ObjectType.TownNpc:
                // Town NPCs resolve their character through the current player's NPC class data
                // and then the NPC class table row for that class id.
                NpcClassData npcClassData = User.Instance.GetCurrentPlayer().GetNpcClassData(character.ObjectKey.Id);
                NPC_Class_Data npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
                srcCharacter = npcClassTableData.CHARACTER;
                break;
            case M2ObjectType.TownFactionNpc:
                // Faction and building NPCs use the object's own name as the character key.
                srcCharacter = character.name;
                break;
            case M2ObjectType.TownBuildingNpc:
                srcCharacter = character.name;
                break;
            default: return storyDialogDataQueue;
        }

        // Each text line becomes one queue entry in order, spoken by the NPC on the left under its
        // ObjectName, with no portrait, emotion or change effect.
        for (int i = 0; i < dialogText.Length; i++)
        {
            StoryDialogData storyDialogData = new StoryDialogData();
            storyDialogData.Character = srcCharacter;
            storyDialogData.Type = StoryDialogData.Speaker.NPC;
            storyDialogData.Position = StoryDialogData.SpeakerPosition.LEFT;
            storyDialogData.Name = character.ObjectName;
            storyDialogData.Portrait = string.Empty;
            storyDialogData.Emotion = string.Empty;
            storyDialogData.ChangeEffect = false;
            storyDialogData.Text = dialogText[i];

            storyDialogDataQueue.Enqueue(storyDialogData);
        }
        return storyDialogDataQueue;
    }

    /// <summary>
    /// Picks the default balloon dialog row from PC versus NPC and gender. Any gender other than
    /// FEMALE, UNKNOWN included, falls to the male row, and the row replaces whatever dialogData
    /// held.
    /// </summary>
    private void SetDefaultData(bool isPc, Gender gender, ref Balloon_Dialog_Data dialogData)
    {
        if (isPc)
        {
            if (gender == Gender.FEMALE)
            {
                dialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("PC_F_NORMAL");
            }
            else
            {
                dialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("PC_M_NORMAL");
            }
        }
        else
        {
            if (gender == Gender.FEMALE)
            {
                dialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("NPC_F_NORMAL");
            }
            else
            {
                dialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("NPC_M_NORMAL");
            }
        }
    }

    /// <summary>
    /// Builds the stage story dialog from the localized XML file named after fileName. It returns
    /// the lines in file order, or an empty queue if the file is missing or any line needs a fellow
    /// or stage PC that is not available.
    /// </summary>
    public Queue<StoryDialogData> GetStoryDialogDataQueue(string fileName, Stage_Data stageTableData, StagePcData stagePcData, LanguageType language)
    {
        Queue<StoryDialogData> storyDialogDataQueue = new Queue<StoryDialogData>();

        // Speaker data is gathered once and reused for every row; the boss fields stay empty when
        // the stage or its spawn data is missing.
        string bossIcon = string.Empty;
        string bossName = string.Empty;
        LoadBossData(stageTableData, ref bossIcon, ref bossName);

        int pcProfileImageTableId = 0;
        int pcProfileFrameTableId = 0;
        string pcName = string.Empty;
        LoadPcData(ref pcProfileImageTableId, ref pcProfileFrameTableId, ref pcName);

        string fellowName = string.Empty;
        Gender fellowGender = Gender.UNKNOWN;
        int fellowCharacterId = 0;
        // Fellow data exists only when a battle-zone NPC result or a player NPC is found; FELLOW
        // rows depend on this flag.
        bool isFellowCreated = LoadNpcData(ref fellowName, ref fellowGender, ref fellowCharacterId);

        string selectLanguageStr = OptionData.Instance.SelectLanguageStr;
        string dir = string.Format(STAGE_DIALOG_DIR_PATH_FORMAT, selectLanguageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, selectLanguageStr);
        TextAsset srcAsset = ResourceMgr.Instance.LoadData<TextAsset>(dir, file);

        if (srcAsset != null)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // while loading.
            document.XmlResolver = null;
            document.LoadXml(srcAsset.text);
            // Takes the second top-level node, which is the root element when the file begins with
            // an XML declaration; each of its children is one dialog line.
            XmlNode documentNode = document.ChildNodes[1];
            XmlNodeList childList = documentNode.ChildNodes;

            for (int i = 0; i < childList.Count; i++)
            {
                // Each row must carry POSITION and SPEAKER attributes; a missing one makes .Value
                // throw a NullReferenceException.
                XmlNode node = childList[i];
                StoryDialogData storyDialogData = new StoryDialogData();

                // set Position
                storyDialogData.Position = GetSpeakerPosition(node.Attributes["POSITION"].Value);


                // set FrameData
                StoryDialogData.Speaker speaker = GetSpeaker(node.Attributes["SPEAKER"].Value);
                storyDialogData.Type = speaker;

                // The speaker kind decides where portrait, name and gendered text come from. Boss
                // text uses the male column and PC text the player's gender. Fellow and stage PC
                // text use their own gender. ETC rows read ICON and NAME from the row itself and
                // use the default male column.
                switch (storyDialogData.Type)
                {
                    case StoryDialogData.Speaker.BOSS:
                        storyDialogData.Portrait = bossIcon;
                        storyDialogData.Name = bossName;
                        storyDialogData.Text = GetChatString(childList, i, Gender.MALE);
                        break;
                    case StoryDialogData.Speaker.PC:
                        storyDialogData.ProfileImageTableId = pcProfileImageTableId;
                        storyDialogData.ProfileFrameTableId = pcProfileFrameTableId;
                        storyDialogData.Name = pcName;
                        storyDialogData.Text = GetChatString(childList, i, Player.Instance.GetPcData().Gender);
                        break;
                    case StoryDialogData.Speaker.FELLOW:
                        // A FELLOW row without a known fellow of known gender discards the whole
                        // dialog: the queue is cleared, the asset unloaded and an empty queue
                        // returned, so a partial dialog never reaches the caller.
                        if (isFellowCreated && fellowGender != Gender.UNKNOWN)
                        {
                            storyDialogData.Name = fellowName;
                            storyDialogData.CharacterId = fellowCharacterId;
                            storyDialogData.Text = GetChatString(childList, i, fellowGender);
                        }
                        else
                        {
                            storyDialogDataQueue.Clear();
                            Resources.UnloadAsset(srcAsset);
                            return storyDialogDataQueue;
                        }
                        break;
                    case StoryDialogData.Speaker.ETC:
                        storyDialogData.Portrait = node.Attributes["ICON"].Value;
                        storyDialogData.Name = M2Util.OutputString(node.Attributes["NAME"].Value);
                        storyDialogData.Text = GetChatString(childList, i);
                        break;
                    case StoryDialogData.Speaker.BREAK_IN_FRIEND:
                        // The three stage PC speaker kinds all need stagePcData; without it the
                        // whole dialog is discarded the same way as for a missing fellow.
                        if (stagePcData != null)
                        {
                            storyDialogData.ProfileImageTableId = (int)stagePcData.ProfileImageTableId;
                            storyDialogData.ProfileFrameTableId = (int)stagePcData.ProfileFrameTableId;
                            storyDialogData.Name = stagePcData.Name;
                            storyDialogData.Text = GetChatString(childList, i, stagePcData.Gender);
                            storyDialogData.StagePcData = stagePcData;
                        }
                        else
                        {
                            storyDialogDataQueue.Clear();
                            Resources.UnloadAsset(srcAsset);
                            return storyDialogDataQueue;
                        }
                        break;
                    case StoryDialogData.Speaker.BREAK_IN_ENEMY:
                        if (stagePcData != null)
                        {
                            storyDialogData.ProfileImageTableId = (int)stagePcData.ProfileImageTableId;
                            storyDialogData.ProfileFrameTableId = (int)stagePcData.ProfileFrameTableId;
                            storyDialogData.Name = stagePcData.Name;
                            storyDialogData.Text = GetChatString(childList, i, stagePcData.Gender);
                            storyDialogData.StagePcData = stagePcData;
                        }
                        else
                        {
                            storyDialogDataQueue.Clear();
                            Resources.UnloadAsset(srcAsset);
                            return storyDialogDataQueue;
                        }
                        break;
                    case StoryDialogData.Speaker.ABYSSAL_ENEMY:
                        if (stagePcData != null)
                        {
                            storyDialogData.ProfileImageTableId = (int)stagePcData.ProfileImageTableId;
                            storyDialogData.ProfileFrameTableId = (int)stagePcData.ProfileFrameTableId;
                            storyDialogData.Name = stagePcData.Name;
                            storyDialogData.Text = GetChatString(childList, i, stagePcData.Gender);
                            storyDialogData.StagePcData = stagePcData;
                        }
                        else
                        {
                            storyDialogDataQueue.Clear();
                            Resources.UnloadAsset(srcAsset);
                            return storyDialogDataQueue;
                        }
                        break;
                }


                // set data
                XmlAttribute characterData = node.Attributes["CHARACTER"];
                XmlAttribute emotionData = node.Attributes["EMOTION"];
                XmlAttribute changeEffectData = node.Attributes["CHANGE_EFFECT"];
                // CHARACTER and EMOTION are optional and default to empty; CHANGE_EFFECT counts
                // only when its value is exactly TRUE, so lowercase true or any other text reads
                // as false.
                storyDialogData.Character = (characterData == null) ? string.Empty : characterData.Value;
                storyDialogData.Emotion = (emotionData == null) ? string.Empty : emotionData.Value;
                storyDialogData.ChangeEffect = changeEffectData != null && changeEffectData.Value == "TRUE";
                storyDialogDataQueue.Enqueue(storyDialogData);
            }
            // Runs only when every line was built; the early returns above unload the asset themselves.
            Resources.UnloadAsset(srcAsset);
        }
        else
        {
            // A missing file only logs and falls through to return the empty queue.
            Debug.LogErrorFormat("{0}.xml is not exist.", fileName);
        }

        return storyDialogDataQueue;
    }

    /// <summary>
    /// Reads the gendered chat attribute for the selected language: for a language whose enum name
    /// is L, male speakers read CHAT_L1 and every other gender reads CHAT_L2. The text then passes
    /// through Korean.ReplaceJosa and the title reserved-word replacement, which uses the player's
    /// gender rather than the speaker's.
    /// </summary>
    private string GetChatString(XmlNodeList list, int index, Gender gender = Gender.MALE)
    {
        string convertedChat = string.Empty;
        string attrName = string.Format("CHAT_{0}{1}", OptionData.Instance.SelectLanguage.ToString(), gender == Gender.MALE ? "1" : "2");
        convertedChat = Korean.ReplaceJosa(list[index].Attributes[attrName].Value);
        
        convertedChat = M2Util.ReplaceReservedWordForTitle(convertedChat, Player.Instance.Gender);

        return convertedChat;
    }

    /// <summary>
    /// Leaves the outputs untouched when stageData, its spawn data or the boss spawn event is
    /// missing. The boss is picked at random from the event's instances, so repeated calls may give
    /// different bosses. Monster events read the Monster table and any other kind reads the
    /// Gathering table.
    /// </summary>
    private void LoadBossData(Stage_Data stageData, ref string bossIcon, ref string bossName)
    {
        if (stageData != null)
        {
            SpawnData spawnData = ResourceMgr.LoadSpawnData(stageData.SPAWN);
            if (spawnData == null)
            {
                return;
            }
            SpawnEventData spawnEventData = SpawnDataUtil.GetBossSpawnEventData(spawnData);

            if (spawnEventData != null)
            {
                string characterName = SpawnDataUtil.GetRandomSpawnInstanceName(spawnEventData);
                if (spawnEventData.Kind == SpawnEventKind.Monster)
                {
                    Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(characterName);
                    bossIcon = monsterData.ICON;
                    bossName = M2Util.OutputString(monsterData.STRING);
                }
                else
                {
                    Gathering_Data monsterData = M2TableDB.Gathering.GetDataByNAME(characterName);
                    bossIcon = monsterData.ICON;
                    bossName = M2Util.OutputString(monsterData.STRING);
                }
            }
        }
    }

    private void LoadPcData(ref int pcProfileImageTableId, ref int pcProfileFrameTableId, ref string pcName)
    {
        pcProfileImageTableId = Player.Instance.ProfileImageTableId;
        pcProfileFrameTableId = Player.Instance.ProfileFrameTableId;
        pcName = Player.Instance.Name;
    }

    /// <summary>
    /// Takes the fellow's database id from the first battle-zone NPC result, else from the player's
    /// first NPC. It returns true only when that id is positive and its class data is found, and
    /// only then writes name, gender and character id.
    /// </summary>
    private bool LoadNpcData(ref string fellowName, ref Gender fellowGender, ref int fellowCharacterId)
    {
        long fellowNpcDbId = 0;
        if (GBattleZoneHelper.NpcResultDataList.Count > 0)
        {
            fellowNpcDbId = GBattleZoneHelper.NpcResultDataList[0];
        }
        else if (Player.Instance.NpcDic.Count > 0)
        {
            fellowNpcDbId = (long)Player.Instance.NpcDic.List[0].DbId;
        }

        if (fellowNpcDbId > 0)
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(fellowNpcDbId);
            if (npcClassData != null)
            {
                fellowName = GClassHelper.GetNpcClassName(npcClassData);
                fellowGender = npcClassData.Gender;
                fellowCharacterId = (int)npcClassData.CharacterTableId;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps the SPEAKER attribute to a speaker kind, with unrecognized text falling to ETC.
    /// BREAK_IN_ENEMY stays BREAK_IN_ENEMY only while the battle zone has break-in enemies and
    /// becomes ABYSSAL_ENEMY otherwise.
    /// </summary>
    private StoryDialogData.Speaker GetSpeaker(string speaker)
    {
        switch (speaker)
        {
            case "BOSS":
                return StoryDialogData.Speaker.BOSS;
            case "PC":
                return StoryDialogData.Speaker.PC;
            case "FELLOW":
                return StoryDialogData.Speaker.FELLOW;
            case "BREAK_IN_FRIEND":
                return StoryDialogData.Speaker.BREAK_IN_FRIEND;
            case "BREAK_IN_ENEMY":
                if (GBattleZoneHelper.BreakInEnemyList != null && GBattleZoneHelper.BreakInEnemyList.Count > 0)
                {
                    return StoryDialogData.Speaker.BREAK_IN_ENEMY;
                }
                else
                {
                    return StoryDialogData.Speaker.ABYSSAL_ENEMY;
                }
        }

        return StoryDialogData.Speaker.ETC;
    }

    /// <summary>
    /// Only LEFT gives the left side; RIGHT and any other value give RIGHT.
    /// </summary>
    private StoryDialogData.SpeakerPosition GetSpeakerPosition(string position)
    {
        if (position == "LEFT")
        {
            return StoryDialogData.SpeakerPosition.LEFT;
        }
        else if (position == "RIGHT")
        {
            return StoryDialogData.SpeakerPosition.RIGHT;
        }

        return StoryDialogData.SpeakerPosition.RIGHT;
    }

    /// <summary>
    /// Members name the attributes read from each stage dialog row.
    /// </summary>
    public enum LocalizeStageDialogPrefx
    {
        SPEAKER = 0,
        POSITION,
        CHARACTER,
        EMOTION,
        CHANGE_EFFECT,
        ICON,
        NAME
    }

    /// <summary>
    /// 웹 헬프 관련 데이터를 파일을 통해 들고 온다.
    /// </summary>
    public void TryGetWebHelpData(UIWebHelpKind kind, ref string title, ref string url, ref string prefab)
    {
        // Finds the first row whose NAME equals the enum name of kind and fills title, url and
        // prefab from it. The url comes from an attribute named after the language string itself,
        // and the prefab from one named language_PREFAB. When the file or a matching row is
        // missing, the ref arguments keep their incoming values.
        string selectLanguageStr = OptionData.Instance.SelectLanguageStr;
        string dir = string.Format(WEBHELP_DIR_PATH_FORMAT, selectLanguageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, "LOCALIZATION@WEB_HELP", selectLanguageStr);
        TextAsset srcAsset = ResourceMgr.Instance.LoadData<TextAsset>(dir, file);
        if (srcAsset != null)
        {
            string keyStr = kind.ToString();

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(srcAsset.text);
            XmlNode documentNode = document.ChildNodes[1];
            XmlNodeList childList = documentNode.ChildNodes;
            for (int i = 0; i < childList.Count; i++)
            {
                XmlNode node = childList[i];
                if (node.Attributes["NAME"].Value == keyStr)
                {
                    title = M2Util.OutputString(node.Attributes["STRING_TITLE"].Value);
                    url = node.Attributes[selectLanguageStr].Value;
                    prefab = node.Attributes[string.Format("{0}_PREFAB", selectLanguageStr)].Value;
                    break;
                }
            }
        }
    }


    // 로컬라이즈된 Prefab을 불러옵니다.
    // loadByVendorType : 플랫폼에 따른 리소스 분류 (즉, 북미빌드와 다른 나라들은 다른 리소스를 사용함)
    public T LoadPrefab<T>(string fileName, bool loadByVendorType = false, bool forceLocal = false) where T : UnityEngine.Object
    {
        string languageStr;
        // loadByVendorType ignores the selected language and uses the ZH_TW postfix for both
        // folder and file.
        if(loadByVendorType)
        {
            languageStr = LocalizeMgr.DEFAULT_RES_POST_FIX;
        }
        else
        {
            languageStr = OptionData.Instance.SelectLanguageStr;
        }

        string dir = string.Format(PREFAB_DIR_PATH_FORMAT, languageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, languageStr);

        // forceLocal bypasses ResourceMgr and calls Resources.Load with folder and file joined
        // into one path, e.g. Patch/LOCALIZATION/ZH_TW/Prefabs/X_ZH_TW for fileName X.
        if (forceLocal)
        {
            return UnityEngine.Resources.Load<T>(dir + file);
        }

        return ResourceMgr.Instance.LoadData<T>(dir, file);
    }

    // 언어에 맞는 경로로 fx오브젝트를 부착하여 이펙트를 실행합니다.
    public Fx CreateAndPlayFxFromLocal(string fileName, Transform target, FxUsage usage)
    {
        // Uses the ZH_TW folder and file postfix whatever language is selected.
        string dir = string.Format(PREFAB_DIR_PATH_FORMAT, DEFAULT_RES_POST_FIX);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, DEFAULT_RES_POST_FIX);
        return Fx.CreateAndPlayFromLocal(file, target, 0, usage, dir);
    }

    // 언어에 맞는 경로로 fx오브젝트를 실행합니다.
    public Fx CreateAndPlayFx(string fileName, Vector3 position, FxUsage usage, bool forceLocal = false)
    {
        // The two CreateAndPlayFx overloads differ only in placing the effect at a world position
        // or on a transform; both build the path from the selected language and pass forceLocal on
        // to Fx.
        string languageStr = OptionData.Instance.SelectLanguageStr;
        string dir = string.Format(PREFAB_DIR_PATH_FORMAT, languageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, languageStr);

        return Fx.CreateAndPlay(file, position, 0, usage, dir, forceLocal);
    }

    public Fx CreateAndPlayFx(string fileName, Transform position, FxUsage usage, bool forceLocal = false)
    {
        string languageStr = OptionData.Instance.SelectLanguageStr;
        string dir = string.Format(PREFAB_DIR_PATH_FORMAT, languageStr);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, languageStr);

        return Fx.CreateAndPlay(file, position, 0, usage, dir, forceLocal);
    }


    // 현재 설정 언어에 맞는 이미지를 로드합니다
    public Texture LoadTexture(string fileName)
    {
        // The public texture overloads all end in the private LoadTexture and differ only in where
        // the language string comes from: the current selection, a LanguageType's enum name, or
        // the ZH_TW postfix.
        string language = OptionData.Instance.SelectLanguageStr;
        return LoadTexture(fileName, language);
    }

    // 강제 로딩
    public Texture LoadTexture(string fileName, LanguageType forceLanguage)
    {
        return LoadTexture(fileName, forceLanguage.ToString());
    }

    // DEFAULT_RES_POST_FIX(ZH_TW)에 맞는 이미지를 로드합니다
    public Texture LoadTextureByVendorType(string fileName, bool local = false)
    {
        return LoadTexture(fileName, LocalizeMgr.DEFAULT_RES_POST_FIX, local);
    }

    private Texture LoadTexture(string fileName, string language, bool local = false)
    {
        // Builds the Textures folder and fileName_language for the given language string; only the
        // local flag varies between callers, while the two flags before it stay false.
        string dir = string.Format(TEXTURE_DIR_PATH_FORMAT, language);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, fileName, language);

        return ResourceMgr.Instance.LoadData<Texture>(dir, file, false, false, local);
    }

    /// <summary>
    /// 언어팩별 폰트를 반환합니다.
    /// </summary>
    public Font LoadFont(string languageType)
    {
        // Unlike most loaders here, the language string comes from the caller rather than the
        // current selection, so a font for any language pack can be loaded.
        string dir = string.Format(FONT_DIR_PATH_FORMAT, languageType);
        string file = string.Format(LOCALIZED_FILE_NAME_FORMAT, "LOCALIZATION@FONT", languageType);

        return ResourceMgr.Instance.LoadData<Font>(dir, file);
    }
}
