/*
 * Switches a tab between selected, deselected and disabled visuals. Value and Enable both
 * recompute which of Select and Deselect is active, so neither shows while the tab is disabled.
 * Enable also shows Disable only when UseDisable is set, and it updates the button's input state.
 * Label writes the same text to all three labels and reads it back from SelectLabel.
 */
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
            // SafeSetActive is used here, unlike the plain calls above, for the Disable object.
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
        // As in Enable, the button state follows mEnable only; UseDisable affects the Disable visual.
        Disable.SafeSetActive(!mEnable && UseDisable);
        GUIHelper.UpdateButtonEnable(EventListener, mEnable, true);
    }
}
