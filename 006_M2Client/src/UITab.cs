using UnityEngine;

public class UITab : MonoBehaviour
{
    public GameObject Select;
    public GameObject Deselect;
    public GameObject Disable;

    public UILabel SelectLabel;
    public UILabel DeselectLabel;
    public UILabel DisableLabel;

    public UIEventListener EventListener;

    public bool UseDisable = true;

    bool mSelect = false;

    bool mEnable = true;

    /// <summary>
    /// Select and Deselect are both hidden while the tab is disabled, whatever the selected value.
    /// </summary>
    public bool Value
    {
        set
        {
            mSelect = value;
            Select.SetActive(mEnable && mSelect);
            Deselect.SetActive(mEnable && !mSelect);
        }

        get
        {
            return mSelect;
        }
    }

    public virtual bool Enable
    {
        set
        {
            mEnable = value;
            Select.SetActive(mEnable && mSelect);
            Deselect.SetActive(mEnable && !mSelect);
            Disable.SafeSetActive(!mEnable && UseDisable);
            GUIHelper.UpdateButtonEnable(EventListener, mEnable, true);
        }
        get
        {
            return mEnable;
        }
    }

    public string Label
    {
        set
        {
            SelectLabel.text = value;
            DeselectLabel.text = value;
            DisableLabel.text = value;
        }
        get
        {
            return SelectLabel.text;
        }
    }

    void OnEnable()
    {
        // Unlike Enable, this also passes UseDisable into the button state, so with UseDisable
        // false the listener is set as disabled here.
        Disable.SafeSetActive(!mEnable && UseDisable);
        GUIHelper.UpdateButtonEnable(EventListener, mEnable && UseDisable, true);
    }
}
