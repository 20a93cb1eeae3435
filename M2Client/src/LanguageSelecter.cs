/*
 * One language button: SetData shows the language's image and marks it when it is the current
 * option, and clicking any other language asks for confirmation before ChangeLanguage stores it in
 * OptionData.
 */
using SytaVia;
using UnityEngine;

public class LanguageSelecter : MonoBehaviour
{
	public UIEventListener LanguageCheckBox;
	public UISprite LanguageSprite;
	public UITexture Texture;
    
	LanguageType mLanguageType;
	
	void Awake()
	{
		LanguageCheckBox.onClick = OnClickLanguage;
	}
	
	public void SetData(LanguageType languageType)
	{
		mLanguageType = languageType;

		// The row is looked up by the enum's name, so enum names must match the names in the
		// Language table.
		Language_Data data = M2TableDB.Language.GetDataByNAME(languageType.ToString());
		Texture tex = ResourceMgr.Instance.LoadData<Texture>(data.IMAGE, false, false, false, false);
		Texture.mainTexture = tex;

		LanguageSprite.gameObject.SetActive(languageType == OptionData.Instance.SelectLanguage);
	}
	
	void OnClickLanguage(GameObject go)
	{
		// 선택 안한 언어를 누른 경우만 팝업 출력.
		if (OptionData.Instance.SelectLanguage == mLanguageType)
			return;

		SystemDialogData sysCommonDialog = new SystemDialogData(M2Util.OutputString(M2StrID.POPUP_LANGUAGESELECTROOT_CHANGE_LANGUAGE, StringType.UI),
            DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, ChangeLanguage, null);
        NotifyMgr.Instance.AddNotifyData(sysCommonDialog);
	}

	/// <summary>
	/// Handed to the confirmation dialog as its callback; it writes the remembered mLanguageType
	/// into OptionData.SelectLanguage.
	/// </summary>
	void ChangeLanguage(GameObject go)
	{
		OptionData.Instance.SelectLanguage = mLanguageType;
	}
}
