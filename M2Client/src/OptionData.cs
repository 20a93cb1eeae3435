/*
 * Holds the player's client options as a lazily loaded shared instance, stores them as a JSON
 * object of strings through GFileUtility, and pushes them into rendering, audio, camera and UI.
 * The first read of Instance runs Load, which falls back to device-tier defaults when no file
 * exists or parsing throws. Setters and Apply call Save, which always serializes the shared
 * instance. Apply works out an effective quality (power save overrides the stored one) and
 * configures water, FX queues, shader LOD, shadows, sleep timeout, quality settings, frame rate,
 * bloom and culling, then saves and raises OnOptionChanged. Language changes go through the
 * SelectLanguage setter, which reloads fonts and string tables.
 */
using UnityEngine;
using System.IO;
using SimpleJSON;
using System;
using System.Globalization;
using SytaVia;

[Serializable]
public class OptionData
{
	/// <summary>
	/// Raised only at the end of Apply, after Save, with the instance that was applied; Save and
	/// the SetX methods do not raise it.
	/// </summary>
	static public Action<OptionData> OnOptionChanged;
	/// <summary>
	/// When false, Apply leaves QualitySettings (quality level, vSync, anti-aliasing, shadow
	/// distance) as they are.
	/// </summary>
	public static bool ApplyQualitySettingsOnApply = true;	// 강제로 고사양 설정을 적용하는 옵션(local or QA 스크립트로 turn on/off

    /// <summary>
    /// Saved, loaded and set by the tier defaults, but Apply and GetLevelLod read GraphicQuality
    /// rather than this field.
    /// </summary>
    public GraphicQuality EasyGraphicQuality = GraphicQuality.MAX;
    public GraphicQuality GraphicQuality;
	public ShadowQuality ShadowQuality = ShadowQuality.LOW;
    public MaxFrameRateOption MaxFrameRate;
	public bool DisplayEffect = true;
	public bool DisplayDamageFont = true;
	/// <summary>
	/// The user's toggle, which is saved to file; IsPowerSaveMode ORs it with the runtime
	/// AutoPowerSaveMode flag.
	/// </summary>
	public bool PowerSaveMode;
	/// <summary>
	/// Saved under the JSON key "AutoPowerSaveMode"; Load reads that key back into this field, not
	/// into the AutoPowerSaveMode field.
	/// </summary>
	public bool OnAutoPowerSaveMode = true;
    public bool AntiAliasing = true;
	public bool SoundEffect = true;
	/// <summary>
	/// Only used when SoundEffect is true; otherwise GetEffectVolume returns 0 whatever the scale
	/// is.
	/// </summary>
	public float SoundEffectScale = 1.0f;
	public bool Bgm = true;
	public float BgmScale = 1.0f;
	/// <summary>
	/// Copied into OrbitGameObject's input rotation speeds on every Apply.
	/// </summary>
	public float CameraSpeedY = 0.2f;
	public float CameraSpeedX = 0.3f;
	public bool AlwaysScreen = true;
	public bool EnableEmoticon = true;

	public bool AutoLock = true;
	public VibrateNotify VibrateNoti = VibrateNotify.ALL;

	// notice flag
	public bool NotiAPTicket = true;
	public bool NotiPVP1Ticket = true;
	public bool NotiPVP3Ticket = true;
	public bool NotiFreeGacha = true;
	public bool NotiBuildingSearch = true;
	public bool NotiBuildingProduce = true;
    public bool NotiLandProduct = true;
	public bool NotiOfflineBattle = true;
    public bool NotiEvent = true;
	public bool NotiNightEvent = true;
    public bool Notice = true;

	/// <summary>
	/// Stays -1 until a value is stored. Load reads it with int.Parse, so a non-integer string
	/// throws and resets every option to its default.
	/// </summary>
	public int TermsAgreeVersion = -1;

	string mSelectLanguageStr;
    /// <summary>
    /// -1 marks that no language is chosen yet; the end of Load checks for it to decide whether to
    /// set the default language.
    /// </summary>
    LanguageType mSelectLanguageType = (LanguageType)(-1);

	const string PATH = "Option";

    // 월드 렌더 컬 디스턴스
    public int CullDistanceDefault = 100;
    public int CullDistanceMid = 200;
    /// <summary>
    /// The Far distances default to 0, and a 0 in Unity's layerCullDistances means the layer uses
    /// the camera's far clip plane.
    /// </summary>
    public int CullDistanceFar;

    // 타운에 배치된 데코레이션 컬 디스턴스
    public int CullDistanceTownDecoDefault = 50;
    public int CullDistanceTownDecoMid = 100;
    public int CullDistanceTownDecoFar;

	// 미니 채팅 창 보이기
	public bool MiniChatSize = true;
	// Race 채팅 창 보이기
	public bool MiniChatBroadCast = true;
	// Normal 채팅 창 보이기
	public bool MiniChatNormal = true;
	// Outpost 채팅 창 보이기
	public bool MiniChatOutpost = true;
	// Guild 채팅 창 보이기
	public bool MiniChatGuild = true;

    /// <summary>
    /// Not saved. Apply sets it for each handled quality (true only for LOW) before
    /// ApplyCullDistancesToCamera reads it, so the switch in Apply must come before the culling
    /// step.
    /// </summary>
    public bool CullDefault;
 
	const string MIPMAP_BIAS = @"_MipmapBias"; // SkinnedMeshM2.mipMapBias

	float BASIC_CAMERA_ROTATE_NUM = 0.5f;

	bool isFirstExecute = true;

    /// <summary>
    /// AutoPowerSaveMode is not saved, so after a restart only PowerSaveMode can turn power save
    /// back on.
    /// </summary>
    public bool IsPowerSaveMode { get { return PowerSaveMode || AutoPowerSaveMode; } }
    /// <summary>
    /// Both Bloom and Dof are false in power save whatever the quality; otherwise they compare
    /// GraphicQuality with a threshold using the enum's underlying order.
    /// </summary>
    public bool Bloom { get { return (IsPowerSaveMode) ? false : GraphicQuality <= GraphicQuality.HIGH; } }
    public bool Dof { get { return (IsPowerSaveMode) ? false : GraphicQuality <= GraphicQuality.MID && M2SystemInfo.DeviceTier > DeviceTier.Low; } }


    /// <summary>
    /// Not written by Save; in this class it only feeds IsPowerSaveMode.
    /// </summary>
    public bool AutoPowerSaveMode;
    public float NoInputTime;

	/// <summary>
	/// Example: MaxFrameRate LOW gives 40, but with power save on it gives 10; INF and any other
	/// unlisted option fall through to 30.
	/// </summary>
	public int MaxFrameRateValue
    {
        get
        {
            if (IsPowerSaveMode) return 10;

			switch (MaxFrameRate)
            {
				case MaxFrameRateOption.HIGH: return 60;
				case MaxFrameRateOption.LOW: return 40;
				case MaxFrameRateOption.VERYLOW: return 20;
            }

			return 30; // Default
        }
    }

    /// <summary>
    /// Only Load sets it: true on the missing-file path for High-tier devices, false otherwise.
    /// </summary>
    public bool NeedRenderPerfCheck { get; private set; }


	static OptionData mInstance;
    /// <summary>
    /// The first access runs Load, which can go through the SelectLanguage setter, and so
    /// ReloadFont and the table reloads, before mInstance is assigned.
    /// </summary>
    public static OptionData Instance
    {
        get
        {
            if (mInstance == null)
            {
                // 파일에서 읽어오기
                mInstance = Load();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Writes mInstance, not this. While Instance is still unassigned (for example during the first
    /// Load) it returns without writing, so setters used inside Load do not overwrite the file.
    /// Exceptions from serialization or file writing are swallowed.
    /// </summary>
    public void Save()
    {
		if (mInstance == null) return;

        try
        {
			// Each value is stored as its ToString form: bools as "True"/"False", enums by name,
			// numbers in the current culture. Load reverses each with the matching Parse.
			JSONClass jOption = new JSONClass();
			jOption["PowerSaveMode"] = mInstance.PowerSaveMode.ToString();
            jOption["AutoPowerSaveMode"] = mInstance.OnAutoPowerSaveMode.ToString();
			jOption["EasyGraphicQuality"] = mInstance.EasyGraphicQuality.ToString();
			jOption["GraphicQuality"] = mInstance.GraphicQuality.ToString();
			jOption["ShadowQuality"] = mInstance.ShadowQuality.ToString();
			jOption["MaxFrameRate"] = mInstance.MaxFrameRate.ToString();
			jOption["DisplayEffect"] = mInstance.DisplayEffect.ToString();
			jOption["DisplayDamageFont"] = mInstance.DisplayDamageFont.ToString();
			jOption["AntiAliasing"] = mInstance.AntiAliasing.ToString();
			jOption["SoundEffect"] = mInstance.SoundEffect.ToString();
			// float.ToString uses the current culture; Load tries the invariant culture and then
			// the current one, and keeps the default value when neither parses.
			jOption["SoundEffectScale"] = mInstance.SoundEffectScale.ToString();
			jOption["Bgm"] = mInstance.Bgm.ToString();
			jOption["BgmScale"] = mInstance.BgmScale.ToString();
			jOption["CameraSpeedY"] = mInstance.CameraSpeedY.ToString();
			jOption["CameraSpeedX"] = mInstance.CameraSpeedX.ToString();
			jOption["AlwaysScreen"] = mInstance.AlwaysScreen.ToString();
			jOption["VibrateNotify"] = mInstance.VibrateNoti.ToString();
			jOption["EnableEmoticon"] = mInstance.EnableEmoticon.ToString();
			jOption["AutoLock"] = mInstance.AutoLock.ToString();
			jOption["NotiAPTicket"] = mInstance.NotiAPTicket.ToString();
			jOption["NotiPVP1Ticket"] = mInstance.NotiPVP1Ticket.ToString();
			jOption["NotiPVP3Ticket"] = mInstance.NotiPVP3Ticket.ToString();
			jOption["NotiFreeGacha"] = mInstance.NotiFreeGacha.ToString();
			jOption["NotiBuildingSearch"] = mInstance.NotiBuildingSearch.ToString();
			jOption["NotiBuildingProduce"] = mInstance.NotiBuildingProduce.ToString();
            jOption["NotiLandProduct"] = mInstance.NotiLandProduct.ToString();
			jOption["NotiOfflineBattle"] = mInstance.NotiOfflineBattle.ToString();
            jOption["NotiEvent"] = mInstance.NotiEvent.ToString();
			jOption["NotiNightEvent"] = mInstance.NotiNightEvent.ToString();
            jOption["Notice"] = mInstance.Notice.ToString();
			jOption["TermsAgreeVersion"] = mInstance.TermsAgreeVersion.ToString();
			// Read through the SelectLanguage getter, so under TestUtility.Testing the saved
			// language is KOREA whatever was chosen.
			jOption["SelectLanguage"] = mInstance.SelectLanguage.ToString();
			jOption["MiniChatSize"] = mInstance.MiniChatSize.ToString();
			jOption["MiniChatBroadCast"] = mInstance.MiniChatBroadCast.ToString();
			jOption["MiniChatNormal"] = mInstance.MiniChatNormal.ToString();
			jOption["MiniChatOutpost"] = mInstance.MiniChatOutpost.ToString();
			jOption["MiniChatGuild"] = mInstance.MiniChatGuild.ToString();

			GFileUtility.WriteStringToFile(jOption.ToString(), PATH, true);
        }
	    catch(Exception)
        {

        }
    }

    /// <summary>
    /// Starts from a fresh instance whose field initializers act as the defaults; each key found in
    /// the file overwrites one field, and a missing key keeps its default.
    /// </summary>
    public static OptionData Load()
    {
        var result = new OptionData();
        // 파일이 없는 경우 기본 설정으로
        if (!File.Exists(GFileUtility.PathForDocumentsFile(PATH)))
        {
            // No options file is treated as a first launch: language and tier graphics defaults
            // are set, and only High-tier devices are flagged for a render performance check.
            result.SetDefaultLanguage();
            result.SetDefaultGraphicQuality();
            if( M2SystemInfo.DeviceTier == DeviceTier.High )
                result.NeedRenderPerfCheck = true;

			return result;
        }

        try
        {
	        string json = GFileUtility.ReadStringFromFile(PATH, true);
	        JSONNode jNode = JSON.Parse(json);

			// An unknown enum name or a non-bool string makes Enum.Parse or bool.Parse throw,
			// which jumps to the catch and discards every field already read.
			if (jNode["EasyGraphicQuality"] != null) result.EasyGraphicQuality = (GraphicQuality)Enum.Parse(typeof(GraphicQuality), (string)jNode["EasyGraphicQuality"]);
	        if (jNode["GraphicQuality"] != null) result.GraphicQuality = (GraphicQuality)Enum.Parse(typeof(GraphicQuality), (string)jNode["GraphicQuality"]);
			if (jNode["ShadowQuality"] != null) result.ShadowQuality = (ShadowQuality)Enum.Parse(typeof(ShadowQuality), (string)jNode["ShadowQuality"]);
			if (jNode["MaxFrameRate"] != null) result.MaxFrameRate = (MaxFrameRateOption)Enum.Parse(typeof(MaxFrameRateOption), (string)jNode["MaxFrameRate"]);
			if (jNode["DisplayEffect"] != null) result.DisplayEffect = bool.Parse((string)jNode["DisplayEffect"]);
			if (jNode["DisplayDamageFont"] != null) result.DisplayDamageFont = bool.Parse((string)jNode["DisplayDamageFont"]);
			if (jNode["AntiAliasing"] != null) result.AntiAliasing = bool.Parse((string)jNode["AntiAliasing"]);
			if (jNode["PowerSaveMode"] != null) result.PowerSaveMode = bool.Parse((string)jNode["PowerSaveMode"]);
			if (jNode["AutoPowerSaveMode"] != null) result.OnAutoPowerSaveMode = bool.Parse((string)jNode["AutoPowerSaveMode"]);
	        if (jNode["SoundEffect"] != null) result.SoundEffect = bool.Parse((string)jNode["SoundEffect"]);
			// Float keys go through ParseFloat instead, so an unreadable number keeps the current
			// default and does not throw.
			if (jNode["SoundEffectScale"] != null) result.SoundEffectScale = ParseFloat((string)jNode["SoundEffectScale"], result.SoundEffectScale);
	        if (jNode["Bgm"] != null) result.Bgm = bool.Parse((string)jNode["Bgm"]);

            if (jNode["CameraSpeedY"] != null) result.CameraSpeedY = ParseFloat((string)jNode["CameraSpeedY"], result.CameraSpeedY);
            if (jNode["CameraSpeedX"] != null) result.CameraSpeedX = ParseFloat((string)jNode["CameraSpeedX"], result.CameraSpeedX);

			if (jNode["BgmScale"] != null) result.BgmScale = ParseFloat((string)jNode["BgmScale"], result.BgmScale);
			if (jNode["AlwaysScreen"] != null) result.AlwaysScreen = bool.Parse((string)jNode["AlwaysScreen"]);
            if (jNode["VibrateNotify"] != null) result.VibrateNoti = (VibrateNotify)Enum.Parse(typeof(VibrateNotify), (string)jNode["VibrateNotify"]);
			if (jNode["EnableEmoticon"] != null) result.EnableEmoticon = bool.Parse((string)jNode["EnableEmoticon"]);
			if (jNode["AutoLock"] != null) result.AutoLock = bool.Parse((string)jNode["AutoLock"]);
			if (jNode["NotiAPTicket"] != null) result.NotiAPTicket = bool.Parse((string)jNode["NotiAPTicket"]);
			if (jNode["NotiPVP1Ticket"] != null) result.NotiPVP1Ticket = bool.Parse((string)jNode["NotiPVP1Ticket"]);
			if (jNode["NotiPVP3Ticket"] != null) result.NotiPVP3Ticket = bool.Parse((string)jNode["NotiPVP3Ticket"]);
			if (jNode["NotiFreeGacha"] != null) result.NotiFreeGacha = bool.Parse((string)jNode["NotiFreeGacha"]);
			if (jNode["NotiBuildingSearch"] != null) result.NotiBuildingSearch = bool.Parse((string)jNode["NotiBuildingSearch"]);
			if (jNode["NotiBuildingProduce"] != null) result.NotiBuildingProduce = bool.Parse((string)jNode["NotiBuildingProduce"]);
            if (jNode["NotiLandProduct"] != null) result.NotiLandProduct = bool.Parse((string)jNode["NotiLandProduct"]);
			if (jNode["NotiOfflineBattle"] != null) result.NotiOfflineBattle = bool.Parse((string)jNode["NotiOfflineBattle"]);
            if (jNode["NotiEvent"] != null) result.NotiEvent = bool.Parse((string)jNode["NotiEvent"]);
			if (jNode["NotiNightEvent"] != null) result.NotiNightEvent = bool.Parse((string)jNode["NotiNightEvent"]);
			if (jNode["Notice"] != null) result.Notice = bool.Parse((string)jNode["Notice"]);
            if (jNode["TermsAgreeVersion"] != null) result.TermsAgreeVersion = int.Parse((string)jNode["TermsAgreeVersion"]);

			// Assigning through the property runs the whole language-change path (font reload,
			// Save attempt, string table reload) in the middle of loading.
			if (jNode["SelectLanguage"] != null) result.SelectLanguage = (LanguageType)Enum.Parse(typeof(LanguageType), (string)jNode["SelectLanguage"]);
			if (jNode["MiniChatSize"] != null) result.MiniChatSize = bool.Parse((string)jNode["MiniChatSize"]);
			if (jNode["MiniChatBroadCast"] != null) result.MiniChatBroadCast = bool.Parse((string)jNode["MiniChatBroadCast"]);
			if (jNode["MiniChatNormal"] != null) result.MiniChatNormal = bool.Parse((string)jNode["MiniChatNormal"]);
			if (jNode["MiniChatOutpost"] != null) result.MiniChatOutpost = bool.Parse((string)jNode["MiniChatOutpost"]);
			if (jNode["MiniChatGuild"] != null) result.MiniChatGuild = bool.Parse((string)jNode["MiniChatGuild"]);
        }
        catch (Exception) // 파서 오류시 기본 설정으로
        {
			{
				// Replacing result drops any partly parsed values. Unlike the missing-file path,
				// NeedRenderPerfCheck stays false, and the language is left to the sentinel check
				// below.
				result = new OptionData();
				result.SetDefaultGraphicQuality();
			}
        }

		 // Runs after the file is read only when no language was stored, so a stored language
		 // choice is kept.
		 if (result.mSelectLanguageType == (LanguageType)(-1))
			 result.SetDefaultLanguage();

		return result;
    }

	/// <summary>
	/// Example: under a culture with a comma decimal separator, Save writes "0,5". The invariant
	/// parse rejects the comma, and the current-culture parse returns 0.5. A value written as "0.5"
	/// parses on the first try in any culture.
	/// </summary>
	private static float ParseFloat(string text, float fallback)
	{
		float value;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
			float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			return value;
		return fallback;
	}

	public LanguageType SelectLanguage
	{
		get
		{
			// While testing, the getter reports KOREA whatever is stored, and Save therefore
			// writes KOREA.
			if (TestUtility.Testing)
				return LanguageType.KOREA;

			return mSelectLanguageType;
		}
		set
		{
			// The same value, or any value at or above MAX, is ignored, so nothing is reloaded or
			// saved.
			if (mSelectLanguageType != value)
			{
				if (value < LanguageType.MAX)
				{
					mSelectLanguageType = value;
					SelectLanguageStr = mSelectLanguageType.ToString();
					ReloadFont();
					Save();

                    // Before the table data is loaded, as during startup, only the field, the font
                    // and the file are updated.
                    if (TableDataMgr.Instance == null || TableDataMgr.Instance.IsLoaded == false)
                        return;

					TableDataMgr.Instance.ReloadStringXmlData();
					
					// Once the user session has started, the game goes back to the title so that
					// the UI is rebuilt in the new language; before that, only the damage-effect
					// UI is reinitialised.
					if( User.Instance.IsStart )
						GameManager.Instance.ReturnToTitle();
					else
						UIDamageEffectMgr.Instance.Init();
				}
			}
		}
	}

	public string SelectLanguageStr
	{
		get 
		{
			// An empty cached name falls back to KOREA's name, which is then cached.
			if (string.IsNullOrEmpty(mSelectLanguageStr))
				mSelectLanguageStr = LanguageType.KOREA.ToString();

			return mSelectLanguageStr;
		}
		private set
		{
			mSelectLanguageStr = value;
		}
	}

    private void SetDefaultLanguage()
    {
        // The language table is created on demand; if it still cannot be created, the language
        // stays at the -1 sentinel.
        if (M2TableDB.Language == null)
            M2TableDB.CreateLanguageTable();
        
        if (M2TableDB.Language == null)
            return;
        
		// Assigned through the property, so it also reloads the font and calls Save.
		SelectLanguage = (LanguageType)2;        
    }

    /// <summary>
    /// Only High, Mid and Low are handled; any other tier leaves all three fields unchanged. Low
    /// pairs EasyGraphicQuality MAX with GraphicQuality MID.
    /// </summary>
    void SetDefaultDeviceTierGraphicQuality(DeviceTier deviceTier)
    {
        switch (deviceTier)
        {
            case DeviceTier.High:
                EasyGraphicQuality = GraphicQuality.HIGH;
                GraphicQuality = GraphicQuality.HIGH;
                ShadowQuality = ShadowQuality.HIGH;
                break;

            case DeviceTier.Mid:
                EasyGraphicQuality = GraphicQuality.MID;
                GraphicQuality = GraphicQuality.MID;
                ShadowQuality = ShadowQuality.LOW;
                break;

            case DeviceTier.Low:
                EasyGraphicQuality = GraphicQuality.MAX;
                GraphicQuality = GraphicQuality.MID;
                ShadowQuality = ShadowQuality.VERYLOW;
                break;
        }
    }

	/// <summary>
	/// Beyond the tier qualities, it resets MaxFrameRate to HIGH, which gives 60 fps through
	/// MaxFrameRateValue unless power save is on.
	/// </summary>
	void SetDefaultGraphicQuality()
    {
        M2Console.LogFormat("CPU : {0}", SystemInfo.processorFrequency);
        M2Console.LogFormat("메모리 : {0}", SystemInfo.systemMemorySize);

        M2Console.LogFormat("스펙 체크 결과 : {0}", M2SystemInfo.DeviceTier);
        SetDefaultDeviceTierGraphicQuality(M2SystemInfo.DeviceTier);

        MaxFrameRate = MaxFrameRateOption.HIGH;
        DisplayEffect = true;
		DisplayDamageFont = true;
        EnableEmoticon = true;
        PowerSaveMode = false;
    }

    /// <summary>
    /// A score of 7000 or more selects High, 4000 to 6999 selects Mid, and anything below selects
    /// Low; for example, 5200 gives GraphicQuality MID and ShadowQuality LOW. Only the fields
    /// change: the caller must run Apply to render with them and to save them.
    /// </summary>
    public void SetGraphicQualityByRenderPerfCheck()
    {
        int score = ProfileUtil.CheckRenderPerformance();

        if (score >= 7000)
        {
            SetDefaultDeviceTierGraphicQuality(DeviceTier.High);
            M2Console.LogFormat("퍼포먼스 체크 결과 : {0}, {1}", DeviceTier.High, score);
        }
        else if (score >= 4000)
        {
            SetDefaultDeviceTierGraphicQuality(DeviceTier.Mid);
            M2Console.LogFormat("퍼포먼스 체크 결과 : {0}, {1}", DeviceTier.Mid, score);
        }
        else
        {
            SetDefaultDeviceTierGraphicQuality(DeviceTier.Low);
            M2Console.LogFormat("퍼포먼스 체크 결과 : {0}, {1}", DeviceTier.Low, score);
        }
    }

	public void Apply()
	{
        // Power save caps brightness at 0.2 and does not raise a screen that is already dimmer;
        // outside power save the platform brightness is restored.
        if (IsPowerSaveMode)
        {
            if (M2PlatformUtil.GetWindowBrightness() > 0.2f)
                M2PlatformUtil.SetWindowBrightness(0.2f);
        }
        else
        {
            M2PlatformUtil.InitWindowBrightness();
        }

		// 볼륨값 되돌리기
		SoundMgr.Instance.RestoreVolume();

		bool FirstExcute = false;
		if (isFirstExecute)
        {
            isFirstExecute = false;
			FirstExcute = true;
        }

		// Each volume is 0 when its toggle is off, otherwise the stored scale.
		SoundMgr.Instance.SetEffectSoundVolume(GetEffectVolume());
		SoundMgr.Instance.SetBGMVolume(GetBgmVolume());
		
		OrbitGameObject.Instance.InputRotSpeedY = CameraSpeedY;
		OrbitGameObject.Instance.InputRotSpeedX = CameraSpeedX;

		// Power save overrides only these locals, so the stored GraphicQuality and ShadowQuality
		// survive and take effect again when power save ends.
		GraphicQuality _targetGraphicQuality = GraphicQuality;

	    ShadowQuality _targetShadowQuality = ShadowQuality;
	    if (IsPowerSaveMode)
	    {
		    _targetGraphicQuality = GraphicQuality.LOW;
		    _targetShadowQuality = ShadowQuality.VERYLOW;
	    }

        // A quality outside HIGH, MID and LOW matches no case and leaves water, FX queues, shader
        // LOD, mip bias, AntiAliasing and CullDefault as they were.
        switch (_targetGraphicQuality)
        {
            case GraphicQuality.HIGH:
                SmartWaterM2.Quality = WaterQuality.Mid;
                M2CombatCharacterBase.SetFxQueueSize(GM2Enum.MAX_FX_COUNT_HIGH);
                M2CombatCharacterBase.SetHitFxQueueSize(GM2Enum.MAX_HIT_FX_COUNT_HIGH);
                Shader.globalMaximumLOD = 300;
                Shader.SetGlobalFloat(MIPMAP_BIAS, -0.5f);
                // AntiAliasing is set false in each handled case before ApplyQualitySettings reads
                // it, so QualitySettings.antiAliasing becomes 0 after Apply in those cases.
                AntiAliasing = false;
                CullDefault = false;
                break;

            case GraphicQuality.MID:
                SmartWaterM2.Quality = WaterQuality.Mid;
                M2CombatCharacterBase.SetFxQueueSize(GM2Enum.MAX_FX_COUNT_MID);
                M2CombatCharacterBase.SetHitFxQueueSize(GM2Enum.MAX_HIT_FX_COUNT_MID);
                Shader.globalMaximumLOD = 300;
                Shader.SetGlobalFloat(MIPMAP_BIAS, -0.5f);
                AntiAliasing = false;
                CullDefault = false;
                break;

            case GraphicQuality.LOW:
                SmartWaterM2.Quality = WaterQuality.Low;
                M2CombatCharacterBase.SetFxQueueSize(GM2Enum.MAX_FX_COUNT_LOW);
                M2CombatCharacterBase.SetHitFxQueueSize(GM2Enum.MAX_HIT_FX_COUNT_LOW);
                Shader.globalMaximumLOD = 200;
                Shader.SetGlobalFloat(MIPMAP_BIAS, 0f);
                AntiAliasing = false;
                // With CullDefault true, ApplyCullDistancesToCamera removes the combat-character
                // and town-deco layers from the culling mask.
                CullDefault = true;
                break;
        }

		ShadowSystem.Instance.SetQuality(_targetShadowQuality);

		// NeverSleep keeps the screen on while the game runs; SystemSetting hands the timeout back
		// to the device.
		if (AlwaysScreen)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		// 따로 설정할 경우엔 이 옵션을 꺼야한다..
		if (ApplyQualitySettingsOnApply == true)	// 옵션 캔슬되는 부분 수정하기 위해 추가
			ApplyQualitySettings();

		// 프레임값 설정
		Application.targetFrameRate = MaxFrameRateValue;

		// Bloom and culling need the world camera. When it is absent they are skipped until a
		// later Apply finds it.
		if( WorldMgr.Instance.WorldCamera != null )
		{
			Camera camera = WorldMgr.Instance.WorldCamera.Cam;

			ApplyWorldBloom(camera);
			ApplyCullDistancesToCamera(camera);
		}


		if(WorldMapController.Instance != null)
			WorldMapController.Instance.ApplyDofOption(Dof);

		// 사용자의 그래픽 옵션을 변경할 때마다(town에서) 그림자가 갱신되어서 강제로 멈춰주는 옵션을 넣어주었던 거
		if (TownController.Instance != null)
			TownController.Instance.BakeAndSetTerrainShadow(false);

		FxHelper.DisableVfx = !DisplayEffect;

		// Ghost FX are turned off at the effective quality, so power save, which forces LOW, also
		// turns them off.
		FxGhost.DisableFx = _targetGraphicQuality == GraphicQuality.LOW;

        // Saving before the event means the file already holds these values when listeners run.
        Save();

	    if (OnOptionChanged != null)
	    {
		    OnOptionChanged.Invoke(this);
	    }
	}

	/// <summary>
	/// A shadowmap selects quality level 1, otherwise level 0. vSync is 1 only for INF without a
	/// shadowmap and outside power save; Unity ignores targetFrameRate while vSyncCount is nonzero,
	/// so INF then follows the display refresh and not the 30 from MaxFrameRateValue.
	/// </summary>
	void ApplyQualitySettings(bool enableShadowmap = false, float shadowDistance = 10f)
	{
		QualitySettings.SetQualityLevel(enableShadowmap ? 1 : 0);

		if (MaxFrameRate == MaxFrameRateOption.INF && enableShadowmap == false && IsPowerSaveMode == false)
		{
			QualitySettings.vSyncCount = 1;
		}
		else
		{
			QualitySettings.vSyncCount = 0;
		}

        QualitySettings.antiAliasing = AntiAliasing ? 4 : 0;
		QualitySettings.shadowDistance = shadowDistance;

	}


	/// <summary>
	/// Kept so that later world-bloom calls from Apply and UpdateWorldBloom reuse the last
	/// parameter file.
	/// </summary>
	string mWorldBloomParamFilename;
    /// <summary>
    /// Reads WorldMgr's world camera directly without a null check, so the camera must exist.
    /// </summary>
    public void ApplyWorldBloom(string paramFilename)
    {
		this.mWorldBloomParamFilename = paramFilename;
        ApplyWorldBloom(WorldMgr.Instance.WorldCamera.Cam);
    }

    private void ApplyWorldBloom(Camera camera)
    {
		PostEffectMgr.EnableBloom2(camera, Bloom, mWorldBloomParamFilename);

		// Bright ambient is turned on exactly when bloom is off.
		WorldMgr.Instance.ApplyBrightAmbient( Bloom ? false : true);
    }

	public void UpdateWorldBloom()
	{
		ApplyWorldBloom(WorldMgr.Instance.WorldCamera.Cam);
	}

	/// <summary>
	/// Each SetX method stores one flag and saves at once without calling Apply.
	/// </summary>
	public void SetEnableEmoticon( bool enable )
	{
		EnableEmoticon = enable;
		Save();
	}

	public void SetMiniChatSize( bool enable )
	{
		MiniChatSize = enable;
		Save();
	}

	public void SetMiniChatBroadCast( bool enable )
	{
		MiniChatBroadCast = enable;
		Save();
	}

	public void SetMiniChatNormal( bool enable )
	{
		MiniChatNormal = enable;
		Save();
	}

	public void SetMiniChatOutpost( bool enable )
	{
		MiniChatOutpost = enable;
		Save();
	}

	public void SetMiniChatGuild( bool enable )
	{
		MiniChatGuild = enable;
		Save();
	}

    // 미션 클리어 연출때만 잠시 뽀샤시처럼 효과 주기 위한 용도.
    public void ApplyWorldBloomTemporary(string paramFilename)
    {
        // Forces bloom on with the given file without storing the file name, so the next Apply or
        // UpdateWorldBloom goes back to the user's setting and stored file.
        PostEffectMgr.EnableBloom2(WorldMgr.Instance.WorldCamera.Cam, true, paramFilename);
        WorldMgr.Instance.ApplyBrightAmbient(false);
    }	

	/// <summary>
	/// A null paramFilename selects the overload that takes two null Bloom2Parameter values instead
	/// of a file name.
	/// </summary>
	public void SetUiBloom( Component camera, bool enable, string paramFilename = null )
	{
		if( paramFilename != null)
			PostEffectMgr.EnableBloom2(camera, enable, paramFilename);
		else
			PostEffectMgr.EnableBloom2(camera, enable, (Bloom2Parameter)null, (Bloom2Parameter)null);

		// Ambient is made bright only when neither this UI bloom nor the world Bloom option is on.
		WorldMgr.Instance.ApplyBrightAmbient(enable || Bloom ? false : true);
	}

    public float GetBgmVolume()
    {
		return Bgm ? BgmScale : 0f;
    }

    public float GetEffectVolume()
    {
		return SoundEffect ? SoundEffectScale : 0f;
    }

	/// <summary>
	/// Device power save is released on quit only when power save is active.
	/// </summary>
	public void OnApplicationQuit()
	{
		if (IsPowerSaveMode)
		{
			ApplyDevicePowerSave(false);
		}
	}

    // 2017-01-06 남은 컬 오브젝트들 (장수 컬링), (연동초소 컬링) + 컬(장수, 연동초소) 
    public void ApplyCullDistancesToCamera(Camera camera)
    {
        // A null camera is ignored, and neither distances nor mask are touched.
        if (camera == null) return;

        // cull distances
	    float[] cullDistances = new float[32];
        // Each index is a Unity layer, and 32 entries cover every layer. Entries left at 0 fall
        // back to the camera's far clip plane.
        cullDistances[7] = CullDistanceDefault;
        cullDistances[20] = CullDistanceMid;
        cullDistances[21] = CullDistanceFar;
        cullDistances[17] = CullDistanceTownDecoDefault;
        cullDistances[22] = CullDistanceTownDecoMid;
        cullDistances[23] = CullDistanceTownDecoFar;

        // The property takes a whole array, so each call replaces all 32 distances.
        camera.layerCullDistances = cullDistances;

        // cull objects
        if (CullDefault)
        {
            // Clearing removes both layers from rendering entirely. The else branch adds them
            // back, so leaving LOW restores them on the next call.
            camera.cullingMask &= ~(Define.COMBAT_CHARACTER_LAYER_MASK | Define.TOWN_DECO_LAYER_MASK);
        }
        else
        {
            camera.cullingMask |= Define.COMBAT_CHARACTER_LAYER_MASK | Define.TOWN_DECO_LAYER_MASK;
        }
    }

	/// <summary>
	/// VERYLOW shadows override showShadow to false, so quality level 0 is used. The -1.5 mip bias
	/// is sharper than Apply's -0.5 and lasts until the next Apply resets the shader globals for a
	/// handled quality.
	/// </summary>
	public void ApplyTemporaryVeryHigh(bool showShadow = true, float shadowDistance = 10f)
	{
		if( ShadowQuality == ShadowQuality.VERYLOW )
			showShadow = false;
		ApplyQualitySettings(showShadow, shadowDistance);
		Shader.globalMaximumLOD = 300;
		Shader.SetGlobalFloat(MIPMAP_BIAS, -1.5f);
	}

	UIFont mLastUsedFont;

	public UIFont GetLastUsedFont()
	{
                return mLastUsedFont;
	}

	/// <summary>
	/// The cached font is cleared first, so if the prefab or its UIFont is missing, GetLastUsedFont
	/// returns null.
	/// </summary>
	public void ReloadFont()
	{
		mLastUsedFont = null;
		GameObject fontGO = ResourceMgr.Instance.LoadData<GameObject>("FONT@M2Font", false, false, false);
		if( fontGO != null )
		{
			// The language table is built if it is absent or not yet created, because the row
			// lookup below needs it.
			if( M2TableDB.Language == null || M2TableDB.Language.IsCreated == false )
			{
				M2TableDB.CreateLanguageTable();
			}
			UIFont uiFont = fontGO.GetComponent<UIFont>();
			if( uiFont != null && M2TableDB.Language != null)
			{
				mLastUsedFont = uiFont;
                
				{
					Language_Data data = M2TableDB.Language.GetDataByNAME(SelectLanguageStr);
					// The row is looked up by SelectLanguageStr, which falls back to KOREA's name
					// when empty.
					NGUIText.FontAlignY = (int)data.ALIGN;
					Font font = LocalizeMgr.Instance.LoadFont(SelectLanguageStr);
					if( font != null )
					{
						// The dynamic font is reassigned only when it differs from the current
						// one.
						if( uiFont.dynamicFont != font )
							uiFont.dynamicFont = font;
					}
				}
				// Font 들 갱신
				if( M2UIRoot.Instance != null )
				{
					// Passing true also collects inactive children, so hidden panels switch font
					// too.
					UILabel[] uiLabels = M2UIRoot.Instance.GetComponentsInChildren<UILabel>(true);
					foreach( var label in uiLabels )
					{
						label.bitmapFont = uiFont;
						label.SetDirty();
					}
					UISystemMessage[] systemMessageList = M2UIRoot.Instance.GetComponentsInChildren<UISystemMessage>(true);
					foreach( var systemMessage in systemMessageList )
					{
						systemMessage.bitmapFont = uiFont;
					}
					HUDText[] hudTextList = M2UIRoot.Instance.GetComponentsInChildren<HUDText>(true);
					foreach( var hudText in hudTextList )
					{
						hudText.bitmapFont = uiFont;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the stored GraphicQuality, not the power-save-adjusted quality: LOW gives 1, and every
	/// other value gives 0.
	/// </summary>
	public int GetLevelLod()
	{
		switch ( GraphicQuality )
		{
		case GraphicQuality.HIGH: return 0;
		case GraphicQuality.MID: return 0;
		case GraphicQuality.LOW: return 1;
		}

		return 0;
	}

	/// <summary>
	/// Returns early when nothing changes. Brightness is set to 0.5 before Apply, which then lowers
	/// it to 0.2 in power save or restores the platform value; ApplyDevicePowerSave runs only after
	/// Apply.
	/// </summary>
	private void EnablePowerSaveMode( bool enable )
	{
		if (PowerSaveMode == enable)
			return;

		M2PlatformUtil.SetWindowBrightness(.5f);

		PowerSaveMode = enable;

		Apply();
		ApplyDevicePowerSave(enable);
	}

	/// <summary>
	/// In power save, pausing calls ApplyDevicePowerSave(false) and resuming calls it with true;
	/// outside power save, neither does anything.
	/// </summary>
	public void OnApplicationPause( bool paused )
    {
        if (paused)
        {
			if (IsPowerSaveMode)
			{
				ApplyDevicePowerSave(false);
			}
        }
        else
        {
			if (IsPowerSaveMode)
			{
				ApplyDevicePowerSave(true);
			}
        }
    }

	private void ApplyDevicePowerSave( bool enable )
	{
	    try
	    {
		    if (enable == true)
		    {
		    }
	    }
	    catch
	    {

	    }
	}

    /// <summary>
    /// Vibrates only when every bit of vibrate is also set in VibrateNoti, or when force is true; a
    /// combined request vibrates only if all its parts are enabled. VibrateNoti starts as ALL.
    /// </summary>
    public void Vibrate(VibrateNotify vibrate, bool force = false)
    {
		if ((VibrateNoti & vibrate) == vibrate || force)
        {
            Handheld.Vibrate();
        }
    }
}
