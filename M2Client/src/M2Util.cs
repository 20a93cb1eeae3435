/*
 * Static helpers for a Unity/NGUI game client that set up and check text input fields, filter
 * restricted words, and turn string-table keys or numeric ids into display text. Most lookups go
 * through TableDataMgr.Instance tables. Found text then passes through reserved-token expansion
 * (#PC_TITLE_…#, #TOWN_NAME#, #PLAYER_NAME#) and Korean josa replacement, both of which read
 * Player.Instance, so tables and player must be loaded first. Server messages arrive as
 * comma-separated token lists; GetServerString resolves each token and formats the first with the
 * rest. The rest of the file covers enum conversion, hierarchy searches, Base64 helpers and
 * locating a point along a corner path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SytaVia;
using M2Client;
using UnityEngine;
using LandData = M2Client.LandData;

/// <summary>
/// Stateless apart from the static fields below, which are filled once when the type is first used;
/// every member is static, so the public constructor is never needed to call them.
/// </summary>
public class M2Util
{
    /// <summary>
    /// Shared scratch buffer for the private ReplaceReservedWord(string); it is cleared on each
    /// call, so that method is not reentrant and not meant for concurrent callers.
    /// </summary>
    private static StringBuilder mDesc = new StringBuilder(100);

    /// <summary>
    /// Cache built at type initialisation mapping each CombatType value to its bare name (empty
    /// prefix and suffix); GetCombatTypeString reads from it.
    /// </summary>
    private static readonly Dictionary<int, string> mCombatTypeStrings = GetEnumToString(typeof(CombatType), string.Empty, string.Empty);
    /// <summary>
    /// Same kind of cache for ClassAttribute, read by GetClassAttributeString with a "NEUTRAL"
    /// fallback for values not present.
    /// </summary>
    private static readonly Dictionary<int, string> mClassAttributeStrings = GetEnumToString(typeof(ClassAttribute), string.Empty, string.Empty);

    /// <summary>
    /// Every StageType value in Enum.GetValues order, built once; the list is public and mutable,
    /// so callers share one instance.
    /// </summary>
    public static List<StageType> StageTypeList = GetListToEnum<StageType>();
    /// <summary>
    /// Every STAGE_BONUS_TYPE value, built the same way as StageTypeList.
    /// </summary>
    public static List<GStageHelper.STAGE_BONUS_TYPE> StageBonusType = GetListToEnum<GStageHelper.STAGE_BONUS_TYPE>();

    public M2Util()
    {

    }

    /// <summary>
    /// Returns Unity's SystemInfo.deviceUniqueIdentifier unchanged.
    /// </summary>
    public static string GetDeviceUniqueIdentifier()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    #region Input Util
    /// <summary>
    /// Sets up an NGUI input for one kind of entry: a single clamped label line, a hint text, a
    /// character limit, the keyboard and the return-key behaviour. The limits match the ranges
    /// CheckInputString enforces for the same InputType (for example PC 2 to 12, GUILD_NOTICE 2 to
    /// 200).
    /// </summary>
    public static void SetInput(UIInput input, InputType type)
    {
        // These label settings apply to every type, including values the switch below does not
        // handle, which keep their other input settings unchanged.
        input.label.ForceShrink = false;
        input.label.overflowMethod = UILabel.Overflow.ClampContent;
        input.label.overflowEllipsis = false;
        input.label.UseShrink = false;
        input.label.maxLineCount = 1;
        input.label.IgnoreMaxLine = true;

        switch (type)
        {
            // 캐릭터 이름.
            case InputType.PC:
                // The hint is the UI string formatted with {0}=2 and {1}=12, so the same numbers
                // appear in the text and in characterLimit.
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_PC, 2, 12);
                input.characterLimit = 12;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // 캐릭터 검색 이름.
            case InputType.SEARCH_PC:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_SEARCH_PC, 2, 12);
                input.characterLimit = 12;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // 길드 만들기.
            case InputType.GUILD:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_GUILD, 2, 12);
                input.characterLimit = 12;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // 길드 공지
            case InputType.GUILD_NOTICE:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_GUILD_NOTICE, 2, 200);
                input.characterLimit = 200;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // 길드 소개
            case InputType.GUILD_INTRODUCE:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_GUILD_INTRODUCE, 2, 200);
                input.characterLimit = 200;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // The mail hint receives only one argument, the 50-character limit, and has no
            // minimum.
            case InputType.MAIL:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_MAIL, 50);
                input.characterLimit = 50;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // Chat and boast share one setup: no hint and Submit on return, so pressing return
            // sends the text rather than adding a line.
            case InputType.CHAT:
            case InputType.BOAST:
                input.defaultText = string.Empty;
                input.characterLimit = 50;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Submit;
                break;
            // Channel numbers use a number pad, at most 4 characters and integer validation; this
            // is the only case that assigns validation, so other cases keep whatever validation
            // the input already had.
            case InputType.CHATCHANNEL:
                input.defaultText = string.Empty;
                input.characterLimit = 4;
                input.keyboardType = UIInput.KeyboardType.NumberPad;
                input.onReturnKey = UIInput.OnReturnKey.Submit;
                input.validation = UIInput.Validation.Integer;
                break;
            case InputType.EMOTION_GREETING:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_EMOTION_GREETING, 0, 30);
                input.characterLimit = 30;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            case InputType.EMOTION_WELCOME:
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_EMOTION_WELCOME, 0, 30);
                input.characterLimit = 30;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            case InputType.EVALUATION_NPC:
                // Reuses the mail hint text, filled with 80 as its single argument.
                input.defaultText = OutputStringFormat(M2StrID.INPUT_TEXT_MAIL, 80);
                input.characterLimit = 80;
                input.keyboardType = UIInput.KeyboardType.Default;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
            // 전화번호
            case InputType.PHONE_NUMBER_EVENT:
                // The phone-number hint is a plain string with no format arguments; the
                // 15-character limit is set only here.
                input.defaultText = OutputString(M2StrID.NUMBER_INPUT_REQUIRE_MESSAGE);
                input.characterLimit = 15;
                input.keyboardType = UIInput.KeyboardType.NumberPad;
                input.onReturnKey = UIInput.OnReturnKey.Default;
                break;
        }
    }

    /// <summary>
    /// Normalises line endings: "\r\n" and lone "\r" both become "\n", so "a\r\nb\rc" yields
    /// "a\nb\nc".
    /// </summary>
    public static string ReplaceLineEnding(string str)
    {
        return Regex.Replace(str, @"\r?\n|\r", "\n", RegexOptions.Multiline | RegexOptions.ExplicitCapture);
    }


    /// <summary>
    /// Validates typed text for an InputType and returns 0 when it passes, otherwise one of two
    /// error codes chosen per type. The first code covers length and the second covers disallowed
    /// characters. Types without a case here (SEARCH_PC, EMOTION_*, PHONE_NUMBER_EVENT) keep both
    /// limits at 0 and both codes at 0.
    /// </summary>
    public static ContentsErrorCode CheckInputString(string str, InputType type)
    {
        int minLimit = 0;
        int maxLimit = 0;
        ContentsErrorCode errorCodeMinLimit = 0;
        ContentsErrorCode errorCodeCheckIncludeString = 0;
        // Starts from the default option object; each case below fills in the space rule and
        // whether consonants, line breaks and special letters are allowed.
        CheckCharacterOption option = new CheckCharacterOption();
        switch (type)
        {
            // Character names allow no consonants, line breaks or special letters, and use the
            // CharacterName space rule.
            case InputType.PC:
                minLimit = 2;
                maxLimit = 12;
                errorCodeMinLimit = ContentsErrorCode.ERROR_226;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_225;
                option.CheckValidSpaceType = CheckValidSpaceType.CharacterName;
                option.AllowConsonant = false;
                option.AllowLineBreak = false;
                option.AllowSpecialLetter = false;
                break;

            case InputType.GUILD:
                minLimit = 2;
                maxLimit = 12;
                errorCodeMinLimit = ContentsErrorCode.ERROR_203;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_202;
                option.CheckValidSpaceType = CheckValidSpaceType.Guild;
                option.AllowConsonant = false;
                option.AllowLineBreak = false;
                option.AllowSpecialLetter = false;
                break;

            case InputType.GUILD_NOTICE:
                minLimit = 2;
                maxLimit = 200;
                errorCodeMinLimit = ContentsErrorCode.ERROR_205;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_204;
                option.CheckValidSpaceType = CheckValidSpaceType.None;
                option.AllowConsonant = true;
                option.AllowLineBreak = true;
                option.AllowSpecialLetter = true;
                break;

            case InputType.GUILD_INTRODUCE:
                minLimit = 2;
                maxLimit = 200;
                errorCodeMinLimit = ContentsErrorCode.ERROR_201;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_200;
                option.CheckValidSpaceType = CheckValidSpaceType.None;
                option.AllowConsonant = true;
                option.AllowLineBreak = true;
                option.AllowSpecialLetter = true;
                break;

            case InputType.MAIL:
                minLimit = 1;
                maxLimit = 50;
                errorCodeMinLimit = ContentsErrorCode.ERROR_220;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_219;
                option.CheckValidSpaceType = CheckValidSpaceType.None;
                option.AllowConsonant = true;
                option.AllowLineBreak = true;
                option.AllowSpecialLetter = true;
                break;
            case InputType.CHAT:
            case InputType.BOAST:
                minLimit = 1;
                maxLimit = 50;
                errorCodeMinLimit = ContentsErrorCode.ERROR_220;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_219;
                option.CheckValidSpaceType = CheckValidSpaceType.None;
                option.AllowConsonant = true;
                option.AllowLineBreak = true;
                option.AllowSpecialLetter = true;
                break;
            // With no case settings, both limits stay 0 and both error codes stay 0, so every
            // outcome of the checks below returns 0 for channel input.
            case InputType.CHATCHANNEL:
                break;
            case InputType.EVALUATION_NPC:
                minLimit = 1;
                maxLimit = 80;
                errorCodeMinLimit = ContentsErrorCode.ERROR_220;
                errorCodeCheckIncludeString = ContentsErrorCode.ERROR_219;
                option.CheckValidSpaceType = CheckValidSpaceType.None;
                option.AllowConsonant = true;
                option.AllowLineBreak = true;
                option.AllowSpecialLetter = true;
                break;
        }

        // Length is measured in UTF-16 chars. Both too short and too long return the same code: a
        // 13-char PC name returns ERROR_226 just like a 1-char one.
        int len = str.Length;
        if (len < minLimit || len > maxLimit)
        {
            return errorCodeMinLimit;
        }

        // The character check runs with the selected UI language, so the same text can pass or
        // fail depending on OptionData.Instance.SelectLanguage.
        bool isUsableString = SytaVia.Util.IsUsableCharacter(str, option, OptionData.Instance.SelectLanguage);
        // For MAIL, EVALUATION_NPC and CHAT, the character-check result is ignored and only the
        // length matters; BOAST shares CHAT's settings but is not in this list, so it can still
        // fail here.
        if (!isUsableString && type != InputType.MAIL && type != InputType.EVALUATION_NPC && type != InputType.CHAT)
        {
            return errorCodeCheckIncludeString;
        }

        return 0;
    }

    /// <summary>
    /// Checks whether str contains a restricted word for the given category, without replacing
    /// anything. The string is passed by ref because the name check strips line breaks from it, and
    /// the caller sees that change. Any value outside the three cases reports true.
    /// </summary>
    public static bool HasInputRestriction(InputRestrictionType type, ref string str)
    {
        switch (type)
        {
            case InputRestrictionType.NAME:
                return CheckInputRestrictionName(false, ref str);
            case InputRestrictionType.MESSAGE:
                return CheckInputRestrictionMessage(false, ref str);
            case InputRestrictionType.ALL:
                // The message tables are checked first; the || skips the name check once a message
                // word is found, so the name check's line-break stripping only happens when no
                // message word matched.
                return (CheckInputRestrictionMessage(false, ref str) || CheckInputRestrictionName(false, ref str));
        }

        return true;
    }

    /// <summary>
    /// Masks restricted words in place. For ALL, the name tables run first and the message tables
    /// then see the already-masked text; values outside the three cases leave str untouched.
    /// </summary>
    public static void ReplaceRestrictionMsg(InputRestrictionType type, ref string str)
    {
        switch (type)
        {
            case InputRestrictionType.NAME:
                CheckInputRestrictionName(true, ref str);
                break;
            case InputRestrictionType.MESSAGE:
                CheckInputRestrictionMessage(true, ref str);
                break;
            case InputRestrictionType.ALL:
                CheckInputRestrictionName(true, ref str);
                CheckInputRestrictionMessage(true, ref str);
                break;
        }
    }

    // CheckInputRestrictionName(false, ref str) : 검색어에 비교할 단어가 있으면 true, 없으면 false
    // CheckInputRestrictionName(true, ref str) : 검색어에 문구가 있으면 변경하여 변경된 문자를 outString에 담고 true, 없으면 outString에 원문 담고 false
    private static bool CheckInputRestrictionName(bool useReplace, ref string str)
    {
        // resultWord comes from the shared name table and resultPlayerGold from the player's own
        // list; the result is true when either is true.
        bool resultWord = false;
        bool resultPlayerGold = false;

        // Without loaded tables, nothing can be checked, so the text is reported clean and left
        // unchanged.
        if (null == TableDataMgr.Instance)
        {
            return false;
        }

        // Only the detection pass removes "\r\n" and "\n", so a word split across lines is still
        // found; the replace pass keeps line breaks.
        if (useReplace == false)
        {
            if (str.Contains("\n"))
            {
                str = str.Replace("\r\n", string.Empty);
                str = str.Replace("\n", string.Empty);
            }
        }

        
        Dictionary<string, bool>.Enumerator nameEnumerator = TableDataMgr.Instance.NameRestrictTable.GetEnumerator();
        resultWord = CheckInputRestrictionName(nameEnumerator, useReplace, ref str);

        if (Player.Instance != null)
        {
            // The player's own restricted-word table is checked after the shared one; in replace
            // mode it masks text the shared table has already changed.
            Dictionary<string, bool>.Enumerator playerGoldEnumerator = Player.Instance.NameRestrictWordTable().GetEnumerator();
            resultPlayerGold = CheckInputRestrictionName(playerGoldEnumerator, useReplace, ref str);
        }

        return resultWord ? resultWord : resultPlayerGold;
    }

    /// <summary>
    /// Walks one restricted-word table. Each entry's key is the word and its bool value is passed
    /// on as the last argument to SytaVia.Util's compare and replace helpers. In detection mode, it
    /// returns true at the first match. In replace mode, it applies every entry and the loop never
    /// returns early, so the result is false.
    /// </summary>
    private static bool CheckInputRestrictionName(Dictionary<string, bool>.Enumerator enumerator, bool useReplace, ref string str)
    {
        while (enumerator.MoveNext())
        {
            if (useReplace)
            {
                str = SytaVia.Util.ReplaceAsteriskString(str, enumerator.Current.Key, true, enumerator.Current.Value);
            }
            else
            {
                if (SytaVia.Util.ContainsString(str, enumerator.Current.Key, true, enumerator.Current.Value))
                {
                    return true;
                }
            }
        }

        return false;
    }

    // CheckRestrictionMessage(false, ref str) : 검색어에 비교할 단어가 있으면 true, 없으면 false
    // CheckRestrictionMessage(true, ref str) : 검색어에 문구가 있으면 변경하여 변경된 문자를 outString에 담고 true, 없으면 outString에 원문 담고 false
    private static bool CheckInputRestrictionMessage(bool useReplace, ref string str)
    {
        // Same two-table scheme as the name check, but line breaks are not stripped here.
        bool resultWord = false;
        bool resultPlayerGold = false;

        if (null == TableDataMgr.Instance)
        {
            return false;
        }

        Dictionary<string, bool>.Enumerator messageEnumerator = TableDataMgr.Instance.MessageRestrictTable.GetEnumerator();
        resultWord = CheckInputRestrictionMessage(messageEnumerator, useReplace, ref str);

        if (Player.Instance != null)
        {
            Dictionary<string, bool>.Enumerator playerGoldEnumerator = Player.Instance.MessageRestrictWordTable().GetEnumerator();
            resultPlayerGold = CheckInputRestrictionMessage(playerGoldEnumerator, useReplace, ref str);
        }

        return resultWord ? resultWord : resultPlayerGold;
    }

    /// <summary>
    /// Same loop as the name variant, except entries with an empty key are skipped before any
    /// compare or replace.
    /// </summary>
    private static bool CheckInputRestrictionMessage(Dictionary<string, bool>.Enumerator enumerator, bool useReplace, ref string str)
    {
        while (enumerator.MoveNext())
        {
            KeyValuePair<string, bool> keyValue = enumerator.Current;
            if (keyValue.Key.Equals(string.Empty))
            {
                continue;
            }

            if (useReplace)
            {
                str = SytaVia.Util.ReplaceAsteriskString(str, enumerator.Current.Key, true, enumerator.Current.Value);
            }
            else
            {
                if (SytaVia.Util.ContainsString(str, enumerator.Current.Key, true, enumerator.Current.Value))
                {
                    return true;
                }
            }
        }

        return false;
    }
    #endregion Input Util

    #region Common Util

    // NOTICE
    // NETGUI TRANSITION과 NGUI TRANSITION의 TYPE이 다른 이유로
    // target이 있는 TryParse사용해 무식하게 해결하려 함. enum it은 C#버전이 안맞아 지원안함
    public static bool TryParse<T>(string value, out T returnValue, bool ignoreCase = true) where T : IConvertible
    {
        // Only enum types are accepted; anything else logs an error and yields default(T) and
        // false instead of throwing.
        if (false == typeof(T).IsEnum)
        {
            Debug.LogErrorFormat("'{0}' is not Enum.", typeof(T).ToString());
            returnValue = default(T);
            return false;
        }

        // The text must equal one of the enum's declared names (ordinal, optionally
        // case-insensitive), so numeric strings such as "1" are rejected here even though
        // Enum.Parse would accept them.
        if (false == Array.Exists(Enum.GetNames(typeof(T)), name => string.Equals(name, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)))
        {
            Debug.LogErrorFormat("'{0}' is not exist. : {1}", value, typeof(T).ToString());
            returnValue = default(T);
            return false;
        }

        // After the name check above, Enum.Parse receives a known name and the same ignoreCase
        // flag.
        returnValue = (T)Enum.Parse(typeof(T), value, ignoreCase);
        return true;
    }

    /// <summary>
    /// Depth-first, pre-order search by exact name. The root itself is tested first, then each
    /// child's whole subtree in sibling order, and the first match is returned. A null root or no
    /// match gives null.
    /// </summary>
    public static GameObject FindChild(GameObject root, string name)
    {
        if (root == null)
        {
            return null;
        }

        if (root.name == name)
        {
            return root;
        }

        for (int i = 0; i < root.transform.childCount; ++i)
        {
            Transform child = root.transform.GetChild(i);
            GameObject findChild = M2Util.FindChild(child.gameObject, name);
            if (findChild != null)
            {
                return findChild;
            }
        }

        return null;
    }

    /// <summary>
    /// Finds the first object with the given name as above, then returns its component T. If the
    /// object has none, it takes the first T that GetComponentInChildren finds below it. The result
    /// is null when the name or the component is not found.
    /// </summary>
    public static T FindChild<T>(GameObject root, string name) where T : MonoBehaviour
    {
        GameObject findGameObject = FindChild(root, name);
        T findT = default(T);

        if (findGameObject != null)
        {
            findT = findGameObject.GetComponent<T>();
            if (findT == null)
            {
                findT = findGameObject.GetComponentInChildren<T>();
            }
        }
        return findT;
    }

    // 상위 객체로 올라가면서 찾는다.
    public static T FindParent<T>(GameObject start) where T : MonoBehaviour
    {
        // A null start, or reaching the top of the hierarchy without a match, yields null;
        // otherwise the nearest T on start or its ancestors is returned.
        if (start == null)
        {
            return default(T);
        }

        T t = start.GetComponent<T>();
        if (t != null)
        {
            return t;
        }

        return start.transform.parent ? FindParent<T>(start.transform.parent.gameObject) : default(T);
    }

    // GameObject에 SetActive하면 해당GameObject아래도 모두 적용되므로 바로 밑에 자식들만 active 하기위해 사용.
    public static void SetActiveChildren(GameObject parent, bool active)
    {
        // Touches only direct children: grandchildren keep their own activeSelf, and parent's own
        // state is not changed.
        int childrenCount = parent.transform.childCount;
        for (int i = 0; i < childrenCount; i++)
        {
            Transform child = parent.transform.GetChild(i);
            child.gameObject.SetActive(active);
        }
    }

    // firstName@name이면 firstName를 return한다.
    public static string GetRootKey(string path)
    {
        path = Path.GetFileNameWithoutExtension(path);

        int separatorIndex = path.IndexOf('@');
        if (separatorIndex < 0)
        {
            return string.Empty;
        }

        return path.Substring(0, separatorIndex);
    }

    /// <summary>
    /// Builds "prefix_group@group" from a name whose first '_' comes before its first '@'. For
    /// "mob_goblin@run": '_' is at 3 and '@' at 10, before is "mob_goblin", and the result is
    /// "mob_goblin@goblin". Names without both characters in that order come back unchanged.
    /// </summary>
    public static string GetObjectGroupName(string objectName)
    {
        int underBarIndex = objectName.IndexOf('_');
        int separatorIndex = objectName.IndexOf('@');

        if (underBarIndex < 0 || separatorIndex < 0 || underBarIndex > separatorIndex)
        {
            return objectName;
        }

        string before = objectName.Substring(0, separatorIndex);
        return string.Format("{0}@{1}", before, before.Substring(underBarIndex + 1));
    }

    // firstName@name이면 name를 return한다.
    public static string GetFileNameWithoutExtensionAndRootKey(string path)
    {
        path = Path.GetFileNameWithoutExtension(path);

        int separatorIndex = path.IndexOf('@');
        if (separatorIndex < 0)
        {
            return path;
        }

        return path.Substring(separatorIndex + 1);
    }

    public static string BroadcastOutputString(AssetUpdateReason reasonType)
    {
        // The reason's enum name is appended to "CODE_BROADCAST_" and the whole key is
        // upper-cased, then looked up in the UI table (the default) with josa replacement.
        string key = string.Format("CODE_BROADCAST_{0}", reasonType.ToString());
        key = key.ToUpper();
        return OutputString(key);
    }

    /// <summary>
    /// Expands reserved tokens and josa in looked-up text. Skill-table text is returned as is,
    /// skipping both steps. Token expansion runs only when the text contains '#' and then needs
    /// Player.Instance; josa replacement runs whenever useReplaceJosa is true.
    /// </summary>
    public static string ReplaceReservedWord(string str, StringType tableType, bool useReplaceJosa = true)
    {
        if (tableType == StringType.SKILL)
        {
            return str;
        }

        string output = str;
        if (output.IndexOf("#") > -1)
        {
            // Title tokens go first, so their looked-up text, which may contain other tokens, is
            // also covered by the town and player-name replacements that follow.
            output = ReplaceReservedWordForTitle(output, Player.Instance.Gender);
            output = output.Replace("#TOWN_NAME#", Player.Instance.TownName);
            output = output.Replace("#PLAYER_NAME#", Player.Instance.Name);
        }

        if (useReplaceJosa)
        {
            output = Korean.ReplaceJosa(output);
        }

        return output;
    }

    /// <summary>
    /// #PC_TITLE_XXXXXXXX# 예약어를 치환할때 사용.
    /// 성별데이터가 들어가는 경우 #PC_BASE_NAME_M# 와 같은 값으로 치환.
    /// </summary>
    /// <returns>The reserved word for title.</returns>
    /// <param name="str">String.</param>
    /// <param name="gender">Gender.</param>
    public static string ReplaceReservedWordForTitle(string str, Gender gender)
    {
        // Each "#PC_TITLE_X#" token is replaced by the NORMAL-table entry "PC_TITLE_X_M" or
        // "PC_TITLE_X_F" according to gender. For example, "#PC_TITLE_HERO#" with MALE looks up
        // "PC_TITLE_HERO_M".
        string output = str;

        string stringHeader = "#PC_TITLE_";
        bool findReservedWord = true;
        int startIndex = output.IndexOf(stringHeader);

        while (startIndex > -1)
        {
            if (startIndex + stringHeader.Length > output.Length)
            {
                findReservedWord = false;
                break;
            }

            // The closing '#' is searched only after the header, so the header's own leading '#'
            // is never taken as the end.
            int endIndex = output.IndexOf("#", startIndex + stringHeader.Length);
            if (endIndex > -1)
            {
                string reserveWord = output.Substring(startIndex, endIndex + 1 - startIndex);
                // Substring(1, Length - 2) drops the outer '#' characters before the gender suffix
                // is added.
                string dataKey = string.Format("{0}_{1}", reserveWord.Substring(1, reserveWord.Length - 2), gender == Gender.MALE ? "M" : "F");
                string dataString = OutputString(dataKey, StringType.NORMAL);

                // string.Replace changes every copy of this token at once, and the search then
                // restarts from the beginning of the updated text.
                output = output.Replace(reserveWord, dataString);
            }
            else
            {
                // A header without a closing '#' stops the loop and leaves the rest of the text as
                // it is; the error logged below shows the original input.
                findReservedWord = false;
                break;
            }

            startIndex = output.IndexOf(stringHeader);
        }

        if (!findReservedWord)
        {
            Debug.LogErrorFormat("#PC_TITLE_X#예약어가 잘못 되었습니다.\n내용 : {0}", str);
        }

        return output;
    }

    /// <summary>
    /// The table lookup happens only when an "#ITEM_" token is present; the item's STRING key is
    /// then looked up in the ITEM table and fills #ITEM_NAME#, with itemAmount in #ITEM_COUNT#.
    /// </summary>
    public static string ReplaceItemString(string sourceString, int itemTableId, int itemAmount)
    {
        if (sourceString.Contains("#ITEM_"))
        {
            Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
            string itemString = OutputString(itemData.STRING, StringType.ITEM);
            return ReplaceItemString(sourceString, itemString, itemAmount);
        }

        return sourceString;
    }

    /// <summary>
    /// NPCs fill the same #ITEM_NAME# and #ITEM_COUNT# tokens, using GClassHelper's class name for
    /// the NPC id.
    /// </summary>
    public static string ReplaceNpcString(string sourceString, int npcTableId, int amount)
    {
        if (sourceString.Contains("#ITEM_"))
        {
            string className = GClassHelper.GetNpcClassName(npcTableId);

            return ReplaceItemString(sourceString, className, amount);
        }
        return sourceString;
    }

    /// <summary>
    /// Lands also use the item tokens; the land's STRING key is looked up in the NORMAL table
    /// rather than the ITEM table.
    /// </summary>
    public static string ReplaceLandString(string sourceString, int landTableId, int amount)
    {
        if (sourceString.Contains("#ITEM_"))
        {
            Land_Data landData = M2TableDB.Land.GetDataByID(landTableId);
            string itemString = OutputString(landData.STRING, StringType.NORMAL);
            return ReplaceItemString(sourceString, itemString, amount);
        }

        return sourceString;
    }

    /// <summary>
    /// Replaces every #ITEM_NAME# and #ITEM_COUNT#; amount is written with int.ToString, so 1500
    /// becomes "1500".
    /// </summary>
    public static string ReplaceItemString(string sourceString, string name, int amount)
    {
        sourceString = sourceString.Replace("#ITEM_NAME#", name);
        sourceString = sourceString.Replace("#ITEM_COUNT#", amount.ToString());

        return sourceString;
    }

    /// <summary>
    /// Fills announcement tokens from a dictionary whose keys are matched by substring. Any key
    /// containing "#STARTTIME" fills #STARTTIME#, and likewise for #ENDTIME and #EVENT. Time values
    /// must be tick counts; long.Parse throws on anything else. Josa replacement runs once at the
    /// end.
    /// </summary>
    public static string ReplaceAnnouncementString(string sourceString, Dictionary<string, string> dic)
    {
        Dictionary<string, string>.Enumerator enumerator = dic.GetEnumerator();

        string key;
        string value;

        while (enumerator.MoveNext())
        {
            key = enumerator.Current.Key;
            value = enumerator.Current.Value;

            if (key.Contains("#STARTTIME"))
            {
                // new DateTime(ticks) has Kind Unspecified, which ToLocalTime treats as UTC, so
                // the displayed "MM-dd HH:mm" is shifted to the device's time zone.
                DateTime dt = new DateTime(long.Parse(value));
                DateTime time = dt.ToLocalTime();
                sourceString = sourceString.Replace("#STARTTIME#", time.ToString("MM-dd HH:mm"));
            }
            else if (key.Contains("#ENDTIME"))
            {
                DateTime dt = new DateTime(long.Parse(value));
                DateTime time = dt.ToLocalTime();
                sourceString = sourceString.Replace("#ENDTIME#", time.ToString("MM-dd HH:mm"));
            }
            else if (key.Contains("#EVENT"))
            {
                sourceString = sourceString.Replace("#EVENT#", value);
            }
        }

        return StringExt.ReplaceJosa(sourceString);
    }

    /// <summary>
    /// Key값으로 StringType에 변환된 string을 Output해줌.
    /// StringType.NORMAL  = StringTable
    /// StringType.UI      = UIStringTable
    /// StringType.ERROR   = ErrorStringTable
    /// StringType.ITEM    = ItemStringTable
    /// StringType.SKILL   = SkillStringTable
    /// StringType.GUIDE   = EventGuideTable
    /// </summary>
    /// <param name="key"></param>
    /// <param name="tableType"></param>
    public static string OutputString(M2StrID key, StringType tableType = StringType.UI, bool useReplcaeJosa = true)
    {
        // The enum member's name is the table key, so renaming an M2StrID member breaks the
        // lookup.
        return OutputString(key.ToString(), tableType, useReplcaeJosa);
    }

    public static string OutputString(M2ErrorStrID key, StringType tableType = StringType.ERROR, bool useReplaceJosa = true)
    {
        // By default this goes through the string overload's ERROR branch, which turns the name
        // into a ContentsErrorCode.
        return OutputString(key.ToString(), tableType, useReplaceJosa);
    }

    /// <summary>
    /// Never throws for a bad format or too few arguments; it returns a diagnostic text with the
    /// format and argument count instead, so UI shows the problem rather than crashing.
    /// </summary>
    private static string TryStringFormat(string format, params object[] args) {
        try {
            return string.Format(format, args);
        }
        catch (Exception e) {
            return string.Format("String Argument Error(string - {0}, Argument Langth - {1}, exceptoin Msg - {2})", format, args.Length, e.Message);
        }
    }

    public static string OutputStringFormat(M2StrID key, params object[] args) {
        // The raw UI text is fetched without josa replacement and then formatted; josa is not
        // applied afterwards either.
        return TryStringFormat(OutputString(key, StringType.UI, false), args);
    }

    public static string OutputStringFormat(M2ErrorStrID key, params object[] args) {
        // Unlike OutputString(M2ErrorStrID), this overload looks up the key's name in the UI
        // table, not the error table.
        return TryStringFormat(OutputString(key, StringType.UI, false), args);
    }

    public static string OutputStringFormat(string key, StringType tableType, params object[] args) {
        return TryStringFormat(OutputString(key, tableType, false), args);
    }

    /// <summary>
    /// Resolves a numeric id. UI and ERROR ids are cast to their enums and looked up by name; these
    /// two branches apply josa by default whatever useReplaceJosa says. Other tables are scanned
    /// linearly for the first entry whose ID matches, so the cost grows with table size. An unknown
    /// table or id returns a diagnostic text.
    /// </summary>
    public static string OutputString(int key, StringType tableType = StringType.UI, bool useReplaceJosa = true)
    {
        Dictionary<string, M2StringData> stringDataTable = null;

        if (tableType == StringType.UI)
        {
            M2StrID uiStrId = (M2StrID)key;
            return OutputString(uiStrId, tableType);
        }
        else if (tableType == StringType.ERROR)
        {
            M2ErrorStrID errorId = (M2ErrorStrID)key;
            return OutputString(errorId, tableType);
        }
        else if (tableType == StringType.NORMAL)
        {
            stringDataTable = TableDataMgr.Instance.StringTable;
        }
        else if (tableType == StringType.ITEM)
        {
            stringDataTable = TableDataMgr.Instance.ItemStringTable;
        }
        else if (tableType == StringType.SKILL)
        {
            stringDataTable = TableDataMgr.Instance.SkillStringTable;
        }
        else if (tableType == StringType.NPC_NAME)
        {
            stringDataTable = TableDataMgr.Instance.NpcNameTable;
        }
        else if (tableType == StringType.NOTICE)
        {
            stringDataTable = TableDataMgr.Instance.NoticeTable;
        }
        else if (tableType == StringType.MAIL)
        {
            stringDataTable = TableDataMgr.Instance.MailStringTable;
        }
        else if (tableType == StringType.MESSAGE)
        {
            stringDataTable = TableDataMgr.Instance.MessageStringTable;
        }
        else if (tableType == StringType.PLAYER_NAME)
        {
            stringDataTable = TableDataMgr.Instance.PlayerStringTable;
        }
        else
        {
            return string.Format("{0} is not exist table.", tableType);
        }

        // Tables are keyed by string, so a numeric id can only be found by walking all entries.
        Dictionary<string, M2StringData>.Enumerator enumerator = stringDataTable.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<string, M2StringData> keyValue = enumerator.Current;
            M2StringData stringData = keyValue.Value;
            if (stringData.ID == key)
            {
                return ReplaceReservedWord(enumerator.Current.Value.STRING, tableType, useReplaceJosa);
            }
        }

        return string.Format("int key : {0} is not exist id, in {1} table.", key, tableType);
    }

    /// <summary>
    /// Same table choice and linear ID search as OutputString(int), but it returns the entry's NAME
    /// field without token or josa replacement. The UI and ERROR branches still return the full
    /// STRING text, because they delegate to OutputString.
    /// </summary>
    public static string OutputStringName(int key, StringType tableType = StringType.UI)
    {
        Dictionary<string, M2StringData> stringDataTable = null;

        if (tableType == StringType.UI)
        {
            M2StrID uiStrId = (M2StrID)key;
            return OutputString(uiStrId, tableType);
        }
        else if (tableType == StringType.ERROR)
        {
            M2ErrorStrID errorId = (M2ErrorStrID)key;
            return OutputString(errorId, tableType);
        }
        else if (tableType == StringType.NORMAL)
        {
            stringDataTable = TableDataMgr.Instance.StringTable;
        }
        else if (tableType == StringType.ITEM)
        {
            stringDataTable = TableDataMgr.Instance.ItemStringTable;
        }
        else if (tableType == StringType.SKILL)
        {
            stringDataTable = TableDataMgr.Instance.SkillStringTable;
        }
        else if (tableType == StringType.NPC_NAME)
        {
            stringDataTable = TableDataMgr.Instance.NpcNameTable;
        }
        else if (tableType == StringType.NOTICE)
        {
            stringDataTable = TableDataMgr.Instance.NoticeTable;
        }
        else if (tableType == StringType.MAIL)
        {
            stringDataTable = TableDataMgr.Instance.MailStringTable;
        }
        else if (tableType == StringType.MESSAGE)
        {
            stringDataTable = TableDataMgr.Instance.MessageStringTable;
        }
        else if (tableType == StringType.PLAYER_NAME)
        {
            stringDataTable = TableDataMgr.Instance.PlayerStringTable;
        }
        else
        {
            return string.Format("{0} is not exist table.", tableType);
        }

        Dictionary<string, M2StringData>.Enumerator enumerator = stringDataTable.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<string, M2StringData> keyValue = enumerator.Current;
            M2StringData stringData = keyValue.Value;
            if (stringData.ID == key)
            {
                return enumerator.Current.Value.NAME;
            }
        }

        return string.Format("int key : {0} is not exist id, in {1} table.", key, tableType);
    }

    /// <summary>
    /// Main key lookup. ERROR keys become a ContentsErrorCode; other types read their TableDataMgr
    /// table by key, and the found text is passed through ReplaceReservedWord. A missing key or
    /// unknown table returns a diagnostic text rather than null.
    /// </summary>
    public static string OutputString(string key, StringType tableType = StringType.UI, bool useReplaceJosa = true)
    {
        if (tableType == StringType.ERROR)
        {
            key = key.Replace("MESSAGE_", string.Empty); // 공유 api에서 ErrorCode가 Message_로 시작하기 때문.
            // For example, "MESSAGE_ERROR_226" becomes "ERROR_226" and then
            // ContentsErrorCode.ERROR_226. An unparsable name falls back to 0, which yields an
            // empty string from the error lookup.
            ContentsErrorCode errorCode = M2EnumHelper.ToEnumFast<ContentsErrorCode>(key, 0);

            return OuputShareErrorString(errorCode);
        }

        Dictionary<string, M2StringData> stringDataTable = null;

        if (tableType == StringType.UI)
        {
            stringDataTable = TableDataMgr.Instance.UIStringTable;
        }
        else if (tableType == StringType.NORMAL)
        {
            stringDataTable = TableDataMgr.Instance.StringTable;
        }
        else if (tableType == StringType.ITEM)
        {
            stringDataTable = TableDataMgr.Instance.ItemStringTable;
        }
        else if (tableType == StringType.SKILL)
        {
            stringDataTable = TableDataMgr.Instance.SkillStringTable;
        }
        else if (tableType == StringType.NPC_NAME)
        {
            stringDataTable = TableDataMgr.Instance.NpcNameTable;
        }
        else if (tableType == StringType.NOTICE)
        {
            stringDataTable = TableDataMgr.Instance.NoticeTable;
        }
        else if (tableType == StringType.MAIL)
        {
            stringDataTable = TableDataMgr.Instance.MailStringTable;
        }
        else if (tableType == StringType.MESSAGE)
        {
            stringDataTable = TableDataMgr.Instance.MessageStringTable;
        }
        else if (tableType == StringType.PLAYER_NAME)
        {
            stringDataTable = TableDataMgr.Instance.PlayerStringTable;
        }
        else
        {
            return string.Format("{0} is not exist table.", tableType);
        }

        M2StringData stringData;
        // Exact, case-sensitive key match through TryGetValue on the chosen table.
        if (stringDataTable.TryGetValue(key, out stringData))
        {
            return ReplaceReservedWord(stringData.STRING, tableType, useReplaceJosa);
        }
        else
        {
            return string.Format("string key : {0} is not exist in {1} table.", key, tableType);
        }
    }

    /// <summary>
    /// Non-throwing variant of OutputString(string): target is written only on success, and an
    /// unknown table or missing key leaves it unchanged and returns false. ERROR keys succeed only
    /// when the code is found in ErrorIdTable; otherwise target gets the default server-error text
    /// but the result is false.
    /// </summary>
    public static bool TryOutputString(string key, StringType tableType, ref string target, bool useReplaceJosa = true)
    {
        if (tableType == StringType.ERROR)
        {
            key = key.Replace("MESSAGE_", string.Empty); // 공유 api에서 ErrorCode가 Message_로 시작하기 때문.
            ContentsErrorCode errorCode = M2EnumHelper.ToEnumFast<ContentsErrorCode>(key, 0);
            return ErrorOutputString(errorCode, ref target);
        }

        Dictionary<string, M2StringData> stringDataTable = null;

        if (tableType == StringType.UI)
        {
            stringDataTable = TableDataMgr.Instance.UIStringTable;
        }
        else if (tableType == StringType.NORMAL)
        {
            stringDataTable = TableDataMgr.Instance.StringTable;
        }
        else if (tableType == StringType.ITEM)
        {
            stringDataTable = TableDataMgr.Instance.ItemStringTable;
        }
        else if (tableType == StringType.SKILL)
        {
            stringDataTable = TableDataMgr.Instance.SkillStringTable;
        }
        else if (tableType == StringType.NPC_NAME)
        {
            stringDataTable = TableDataMgr.Instance.NpcNameTable;
        }
        else if (tableType == StringType.NOTICE)
        {
            stringDataTable = TableDataMgr.Instance.NoticeTable;
        }
        else if (tableType == StringType.MAIL)
        {
            stringDataTable = TableDataMgr.Instance.MailStringTable;
        }
        else if (tableType == StringType.MESSAGE)
        {
            stringDataTable = TableDataMgr.Instance.MessageStringTable;
        }
        else if (tableType == StringType.PLAYER_NAME)
        {
            stringDataTable = TableDataMgr.Instance.PlayerStringTable;
        }
        else
        {
            return false;
        }

        M2StringData stringData;
        if (stringDataTable.TryGetValue(key, out stringData))
        {
            target = ReplaceReservedWord(stringData.STRING, tableType, useReplaceJosa);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Turns an error code into text through ErrorIdTable, keyed by the numeric code. Code 0
    /// returns false without touching errorMessage. A missing code writes the default server-error
    /// text, filled with the number, and returns false.
    /// </summary>
    private static bool ErrorOutputString(ContentsErrorCode errorCode, ref string errorMessage)
    {
        Dictionary<string, M2StringData> errorStringTable = TableDataMgr.Instance.ErrorStringTable;

        M2StringData message;
        int intErrorCode = (int)errorCode;
        if (intErrorCode == 0)
        {
            return false;
        }

        if (TableDataMgr.Instance.ErrorIdTable.TryGetValue(intErrorCode, out message))
        {
            // Tokens and josa are resolved before the size arguments are inserted below.
            errorMessage = ReplaceReservedWord(message.STRING, StringType.ERROR);

            // These codes get fixed {0}/{1} arguments. ERROR_226 and ERROR_203 use 2 and 12, and
            // ERROR_201 uses 2 and 200, matching the PC, GUILD and GUILD_INTRODUCE limits in
            // CheckInputString.
            if (errorCode == ContentsErrorCode.ERROR_226)
            {
                errorMessage = TryStringFormat(errorMessage, 2, 12);
            }

            if (errorCode == ContentsErrorCode.ERROR_243)
            {
                errorMessage = TryStringFormat(errorMessage, 2, 40);
            }

            if (errorCode == ContentsErrorCode.ERROR_203)
            {
                errorMessage = TryStringFormat(errorMessage, 2, 12);
            }

            if (errorCode == ContentsErrorCode.ERROR_201)
            {
                errorMessage = TryStringFormat(errorMessage, 2, 200);
            }

            // A table entry with empty text still counts as found, but shows the default
            // server-error message with the code.
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = OutputStringFormat(M2StrID.DEFAULT_SERVER_ERROR, (int)errorCode);
            }

            return true;
        }
        else
        {
            errorMessage = OutputStringFormat(M2StrID.DEFAULT_SERVER_ERROR, (int)errorCode);
            return false;
        }
    }

    /// <summary>
    /// Decodes a server message made of comma-separated parts: each tagged part is replaced by
    /// local text, then part 0 is used as a format string with the others as {0}, {1}, and so on.
    /// Only messages whose first part starts with one of the listed tags are decoded; anything
    /// else, including null, is returned unchanged.
    /// </summary>
    public static string GetServerString(string p_ServerMsg)
    {
        if (p_ServerMsg != null
            && (p_ServerMsg.StartsWith("@string_common:") || p_ServerMsg.StartsWith("@string_ui:")
            || p_ServerMsg.StartsWith("@mail_string:") || p_ServerMsg.StartsWith("@admin_string:")
            || p_ServerMsg.StartsWith("@quest_type:") || p_ServerMsg.StartsWith("@spot_name_full:")
            || p_ServerMsg.StartsWith("@stage_name_full:")))
        {
            // A plain split on ',' means resolved text cannot carry a comma inside one part; each
            // part is resolved by itself.
            string[] servertStrings = p_ServerMsg.Split(',');

            for (int i = 0; i < servertStrings.Length; i++)
            {
                // Each tag can carry either a numeric id, looked up by ID, or a string key, looked
                // up by key. Josa is turned off here so it can run once after formatting.
                if (servertStrings[i].Contains("@string_common:"))
                {
                    string commonString = servertStrings[i].Replace("@string_common:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(commonString, out stringId))
                    {
                        // For "@string_common:12,@npc:5", part 0 becomes NORMAL-table id 12 and
                        // part 1 the NPC name with id 5, which then fills {0} of part 0.
                        servertStrings[i] = OutputString(stringId, StringType.NORMAL, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(commonString, StringType.NORMAL, false);
                    }
                }
                else if (servertStrings[i].Contains("@string_ui:"))
                {
                    string uiString = servertStrings[i].Replace("@string_ui:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(uiString, out stringId))
                    {
                        servertStrings[i] = OutputString(stringId, StringType.UI, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(uiString, StringType.UI, false);
                    }
                }
                else if (servertStrings[i].Contains("@string_item:"))
                {
                    string itemString = servertStrings[i].Replace("@string_item:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(itemString, out stringId))
                    {
                        servertStrings[i] = OutputString(stringId, StringType.ITEM, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(itemString, StringType.ITEM, false);
                    }
                }
                else if (servertStrings[i].Contains("@npc:"))
                {
                    string npcString = servertStrings[i].Replace("@npc:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(npcString, out stringId))
                    {
                        servertStrings[i] = OutputString(stringId, StringType.NPC_NAME, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(npcString, StringType.NPC_NAME, false);
                    }
                }
                else if (servertStrings[i].Contains("@item:"))
                {
                    string itemString = servertStrings[i].Replace("@item:", string.Empty);
                    // Item and land tags must be numeric; int.Parse throws on anything else,
                    // unlike the TryParse used for the other tags.
                    int stringId = int.Parse(itemString);
                    Item_Data itemData = M2TableDB.Item.GetDataByID(stringId);
                    servertStrings[i] = OutputString(itemData.STRING, StringType.ITEM, false);
                }
                else if (servertStrings[i].Contains("@land:"))
                {
                    string landString = servertStrings[i].Replace("@land:", string.Empty);
                    int landIndex = int.Parse(landString);
                    // Land indexes are zero-based and shown one-based: index 2 is shown as "3. "
                    // followed by the land name, or "3" alone when the player has no data for that
                    // land.
                    LandData data = Player.Instance.GetLandData(landIndex);
                    if (data != null)
                    {
                        servertStrings[i] = string.Format("{0}. {1}", landIndex + 1, GLandHelper.GetLandName((int)data.TableId));
                    }
                    else
                    {
                        servertStrings[i] = string.Format("{0}", landIndex + 1);
                    }
                }
                else if (servertStrings[i].Contains("@mail_string:"))
                {
                    string mailString = servertStrings[i].Replace("@mail_string:", string.Empty);
                    int mailStringId = 0;
                    if (int.TryParse(mailString, out mailStringId))
                    {
                        servertStrings[i] = OutputString(mailStringId, StringType.MAIL, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(mailString, StringType.MAIL, false);
                    }
                }
                else if (servertStrings[i].Contains("@admin_string:"))
                {
                    string notificationString = servertStrings[i].Replace("@admin_string:", string.Empty);
                    int messageStringId = 0;
                    if (int.TryParse(notificationString, out messageStringId))
                    {
                        servertStrings[i] = OutputString(messageStringId, StringType.MESSAGE, false);
                    }
                    else
                    {
                        servertStrings[i] = OutputString(notificationString, StringType.MESSAGE, false);
                    }
                }
                else if (servertStrings[i].Contains("@quest_type:"))
                {
                    string rewardString = servertStrings[i].Replace("@quest_type:", string.Empty);

                    // The quest type is not looked up directly; it becomes the UI key
                    // "CODE_MAIL_ACCUMULATE_REWARD_" plus the type, looked up with josa on.
                    servertStrings[i] = OutputString(string.Format("CODE_MAIL_ACCUMULATE_REWARD_{0}", rewardString), StringType.UI);
                }
                else if (servertStrings[i].Contains("@spot_name_full:"))
                {
                    string strSpotName = servertStrings[i].Replace("@spot_name_full:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(strSpotName, out stringId))
                    {
                        // Spot and stage names are built by GStageHelper rather than read from a
                        // string table, by numeric id or by string as given.
                        servertStrings[i] = GStageHelper.GetSpotNameWithDifficulty(stringId);
                    }
                    else
                    {
                        servertStrings[i] = GStageHelper.GetSpotNameWithDifficulty(strSpotName);
                    }
                }
                else if (servertStrings[i].Contains("@stage_name_full:"))
                {
                    string strStageName = servertStrings[i].Replace("@stage_name_full:", string.Empty);
                    int stringId = 0;
                    if (int.TryParse(strStageName, out stringId))
                    {
                        servertStrings[i] = GStageHelper.GetStageName(stringId);
                    }
                    else
                    {
                        servertStrings[i] = GStageHelper.GetStageName(strStageName);
                    }
                }
            }

            string resultString = servertStrings[0];

            // A single-part message is neither formatted nor passed through josa; only the
            // #TOWN_NAME# pass below applies.
            if (servertStrings.Length > 1)
            {
                string[] param = new string[servertStrings.Length - 1];
                for (int i = 1; i < servertStrings.Length; ++i)
                {
                    param[i - 1] = servertStrings[i];
                }

                resultString = TryStringFormat(resultString, param);
                resultString = StringExt.ReplaceJosa(resultString);
            }

            return ReplaceReservedWord(resultString);
        }
        else
        {
            return p_ServerMsg;
        }
    }

    /// <summary>
    /// Replaces known "#NAME#" tokens using the shared mDesc buffer. The search runs over a fixed
    /// copy of the input, while replacements go into the buffer. An unknown token moves the search
    /// start to its closing '#', so that '#' can open the next token: for "a#b#TOWN_NAME#", "#b#"
    /// is skipped and "#TOWN_NAME#" is found.
    /// </summary>
    private static string ReplaceReservedWord(string str)
    {
        StringExt.Clear(mDesc);
        mDesc.Append(str);

        int i, startIndex = 0;
        string desc = mDesc.ToString();
        while (true)
        {
            i = desc.IndexOf('#', startIndex);
            if (i == -1)
            {
                break;
            }

            int j = desc.IndexOf('#', (i + 1));
            if (j == -1)
            {
                break;
            }

            string replace = desc.Substring(i, j - i + 1);
            string replacement;
            bool hasReplace = GetReserveValue(replace, out replacement);
            if (hasReplace)
            {
                // StringBuilder.Replace changes every copy of the token in the buffer, not just
                // the one found.
                mDesc.Replace(replace, replacement);
            }
            startIndex = hasReplace ? (j + 1) : j;
        }

        return mDesc.ToString();
    }

    /// <summary>
    /// Only "#TOWN_NAME#" is recognised, and it needs Player.Instance; any other token returns
    /// false with an empty value.
    /// </summary>
    public static bool GetReserveValue(string reserveString, out string reserveValue)
    {
        reserveValue = string.Empty;

        switch (reserveString)
        {
            case "#TOWN_NAME#":
                reserveValue = Player.Instance.TownName;
                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Maps each enum value's int to pre + name + post. The (int) unboxing works only for int-based
    /// enums; any exception is logged and the entries added so far are returned. Repeated values
    /// overwrite the earlier entry.
    /// </summary>
    public static Dictionary<int, string> GetEnumToString(Type enumType, string preString, string postString)
    {
        Dictionary<int, string> enumStringDic = new Dictionary<int, string>();

        try
        {
            IEnumerator enumEnumerator = Enum.GetValues(enumType).GetEnumerator();
            while (enumEnumerator.MoveNext())
            {
                enumStringDic[(int)enumEnumerator.Current] = string.Format("{0}{1}{2}", preString, enumEnumerator.Current.ToString(), postString);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        return enumStringDic;
    }

    /// <summary>
    /// Lists every value in Enum.GetValues order. A T that is not an enum throws inside the try,
    /// which is logged, and an empty list is returned.
    /// </summary>
    public static List<T> GetListToEnum<T>()
    {
        List<T> enumList = new List<T>();

        try
        {
            IEnumerator enumEnumerator = Enum.GetValues(typeof(T)).GetEnumerator();
            while (enumEnumerator.MoveNext())
            {
                enumList.Add((T)enumEnumerator.Current);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        return enumList;
    }

    public static string GetCombatTypeString(CombatType type)
    {
        // Values at or below UNKNOWN_TYPE or at or above MAX return "Unknown"; values strictly
        // between them are read from the cache built at type initialisation.
        if ((int)type <= (int)CombatType.UNKNOWN_TYPE || (int)type >= (int)CombatType.MAX)
        {
            return "Unknown";
        }

        return mCombatTypeStrings[(int)type];
    }

    public static string GetClassAttributeString(ClassAttribute type)
    {
        string attribute;
        if (mClassAttributeStrings.TryGetValue((int)type, out attribute))
        {
            return attribute;
        }
        else
        {
            return "NEUTRAL";
        }
    }

    public static ClassAttribute GetClassAttribute(string str)
    {
        // Unlike most converters below, no fallback value is passed here.
        return M2EnumHelper.ToEnumFast<ClassAttribute>(str);
    }

    public static ClassRole GetClassRole(string str)
    {
        // Unmatched text maps to CLASS_ROLE_END; likewise CLASS_END, Race.NONE, StageType.END,
        // ItemCategory.NONE and ItemEquipType.NONE in the converters below.
        return M2EnumHelper.ToEnumFast<ClassRole>(str, ClassRole.CLASS_ROLE_END);
    }

    public static Class GetClass(string str)
    {
        return M2EnumHelper.ToEnumFast<Class>(str, Class.CLASS_END);
    }

    public static Race GetRace(string str)
    {
        return M2EnumHelper.ToEnumFast<Race>(str, Race.NONE);
    }

    public static SkillTargetCondition GetSkillTargetCondition(string str)
    {
        return M2EnumHelper.ToEnumFast<SkillTargetCondition>(str);
    }

    public static StageType GetStageType(string str)
    {
        return M2EnumHelper.ToEnumFast<StageType>(str, StageType.END);
    }

    public static ItemCategory GetItemCategory(string type)
    {
        return M2EnumHelper.ToEnumFast<ItemCategory>(type, ItemCategory.NONE);
    }

    public static BuildingCategory GetBuildingCategory(string type)
    {
        return M2EnumHelper.ToEnumFast<BuildingCategory>(type);
    }

    public static ItemEquipType GetItemEquipType(string str)
    {
        return M2EnumHelper.ToEnumFast<ItemEquipType>(str, ItemEquipType.NONE);
    }

    // AttackProperty(CombatType)과 AttackAttribut(Color)가 다르게 사용되는 경우
    // Color는 Classs로 색을 판단한다.
    public static int ConvertClassAttribute(ClassAttribute attribute)
    {
        // FIRE, WATER and EARTH map to 0, 1 and 2; every other attribute maps to 6.
        switch (attribute)
        {
            case ClassAttribute.FIRE:
                return 0;
            case ClassAttribute.WATER:
                return 1;
            case ClassAttribute.EARTH:
                return 2;
            default:
                return 6;
        }
    }
    #endregion Common Util

    #region Error Message

    /// <summary>
    /// Returns the text for an error code, or an empty string when the code is 0. The
    /// found/not-found result is dropped, so a missing code still returns the default server-error
    /// text.
    /// </summary>
    public static string OuputShareErrorString(SytaVia.ContentsErrorCode errorCode)
    {
        string errorString = string.Empty;
        ErrorOutputString(errorCode, ref errorString);

        return errorString;
    }
    #endregion Error Message

    #region EncodeDecode

    /// <summary>
    /// Base64 of the UTF-8 bytes. Null or empty input is encoded as "0", which decode turns back
    /// into "0".
    /// </summary>
    public static string encode(string src)
    {
        if (src == null || src == string.Empty)
        {
            src = "0";
        }

        return Convert.ToBase64String(Encoding.UTF8.GetBytes(src));
    }

    /// <summary>
    /// Null or empty input returns the literal "0" without decoding. Text that is not valid Base64
    /// makes Convert.FromBase64String throw FormatException.
    /// </summary>
    public static string decode(string src)
    {
        if (src == null || src == string.Empty)
        {
            return "0";
        }

        return Encoding.UTF8.GetString(Convert.FromBase64String(src));
    }

    #endregion EncodeDecode


    /// <summary>
    /// Reads the game server address from M2ServerConfig; load balancing is always reported as on.
    /// </summary>
    public static void GetStartData(out string ip, out int port, out bool useLoadBalance)
    {
        ip = M2ServerConfig.GameServerIP;
        port = M2ServerConfig.GameServerPort;
        useLoadBalance = true;
    }

    /// <summary>
    /// corners에서 distance만큼 떨어진 지점좌표
    /// </summary>
    /// <param name="corners"></param>
    /// <param name="distance"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static bool GetPositionInPath(Vector3[] corners, float distance, out Vector3 position)
    {
        // lastPoint stays Vector3.zero until a whole segment has been used, and is the result for
        // an empty array.
        Vector3 lastPoint = Vector3.zero;
        float searchDistance = distance;

        // An empty path returns false; a single corner is returned as the position whatever the
        // distance is.
        if (corners.Length <= 0)
        {
            position = lastPoint;
            return false;
        }

        if (corners.Length == 1)
        {
            position = corners[0];
            return true;
        }

        // Walks the segments in order, taking each one's length away from the remaining distance.
        // With corners (0,0,0), (3,0,0), (3,4,0) and distance 5: the first segment (3) leaves 2,
        // and the second (4) gives (3,0,0) + (0,1,0) * 2 = (3,2,0).
        for (int i = 1; i < corners.Length; i++)
        {
            Vector3 directionVector = corners[i] - corners[i - 1];
            float magnitude = directionVector.magnitude;

            // A remaining distance equal to the segment length falls into the else branch and
            // lands exactly on that segment's end corner.
            if (searchDistance > magnitude)
            {
                searchDistance -= magnitude;
                lastPoint = corners[i];
            }
            else
            {
                position = corners[i - 1] + (directionVector / magnitude) * searchDistance;

                return true;
            }
        }

        // A distance longer than the whole path clamps to the last corner and still returns true.
        position = lastPoint;
        return true;
    }

    public static string Clipboard
    {
        set
        {   
        }
    }
}
