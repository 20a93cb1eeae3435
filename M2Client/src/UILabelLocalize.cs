/*
 * Fills the UILabel on the same object from the UI string table, keyed by IDStr, when the object
 * is enabled in play mode, and blanks the label when it is disabled.
 */
using UnityEngine;
using SytaVia;

[ExecuteInEditMode]
public class UILabelLocalize : MonoBehaviour {
    public string IDStr;
    private UILabel mLabel;
    /// <summary>
    /// -1 is the same "no language" value that OnLocalize checks on OptionData.SelectLanguage.
    /// </summary>
    LanguageType mLanguage = (LanguageType)(-1);

    UILabel GetLabelComponent() {
        if (mLabel == null) {
            mLabel = GetComponent<UILabel>();
        }

        return mLabel;
    }

    void OnEnable() {
        if (Application.isPlaying) {
            OnLocalize();
        }
    }

    void OnDisable() {
        if (Application.isPlaying) {
            UILabel component = GetLabelComponent();
            if (component != null) {
                component.text = string.Empty;
            }
        }
    }

    public void OnLocalize() {
        if (string.IsNullOrEmpty (IDStr)) {
            return;
        }

        if (OptionData.Instance == null || TableDataMgr.Instance == null) {
            return;
        }

        // No language selected yet, so the label is left as it is.
        if (OptionData.Instance.SelectLanguage == (LanguageType)(-1)) {
            return;
        }

        if (mLanguage == OptionData.Instance.SelectLanguage) {
            return;
        }

        UILabel component = GetLabelComponent();

        // An ID missing from the table leaves the label's current text unchanged.
        if (TableDataMgr.Instance.UIStringTable.ContainsKey(IDStr)) {
            component.text = TableDataMgr.Instance.UIStringTable[IDStr].STRING;
        }
    }

}
