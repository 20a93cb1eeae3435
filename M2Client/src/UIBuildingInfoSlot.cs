/*
 * One info row: a label and either a single value or a left-arrow-right level-up pair, with an
 * optional icon or follower marker. ViewType sets the label's position and width and the row
 * height of 40 or 70, which the owning bundle reads to stack rows. SetType clears the icon and
 * follower, so it must run before SetIcon or SetIconFollower.
 */
using UnityEngine;

public class UIBuildingInfoSlot : MonoBehaviour {
    public UIWidget RootWidget;
    public UIBasicSprite Background;
    public UISprite IconSprite;
    public GameObject IconFollower;
    public UILabel Type;
    public UILabel LeftValue;
    public GameObject Arrow;
    public UILabel RightValue;

    public enum SlotType {
        NORMAL,
        ADVANTAGE,
        DISADVANTAGE
    }

    public enum ViewType {
        NORMAL,
        LONG,
        NORMAL_ICON,
        LONG_ICON
    }

    public void SetBackground(SlotType type) {
        // Enum value indexes GUIColor.BuildingInfoSlotColors directly, so the enum order must
        // match that array.
        Background.color = GUIColor.BuildingInfoSlotColors[(int)type];
    }


    public void SetType(string type, ViewType viewType) {
        Type.text = type;

        UpdateLabelWidget(viewType);
        UpdateRootWidget(viewType);

        IconSprite.spriteName = string.Empty;
        IconFollower.SetActive(false);
    }

    private void UpdateLabelWidget(ViewType type) {
        if (type == ViewType.LONG || type == ViewType.LONG_ICON) {
            // Long views clear the value labels and arrow because the label is widened across the
            // row.
            LeftValue.text = string.Empty;
            Arrow.SetActive(false);
            RightValue.text = string.Empty;
        }

        switch (type) {
            case ViewType.NORMAL:
                Type.transform.localPosition = Vector3.left * 270.0f;
                Type.width = 300;
                break;
            case ViewType.LONG:
                Type.transform.localPosition = Vector3.left * 270.0f;
                Type.width = 540;
                break;
            case ViewType.NORMAL_ICON:
                Type.transform.localPosition = Vector3.left * 200.0f;
                Type.width = 230;
                break;
            case ViewType.LONG_ICON:
                Type.transform.localPosition = Vector3.left * 200.0f;
                Type.width = 470;
                break;
        }
    }

    private void UpdateRootWidget(ViewType type) {
        switch (type) {
            case ViewType.NORMAL: 
            case ViewType.LONG:
                RootWidget.height = 40;
                Type.height = 30;
                break;
            case ViewType.NORMAL_ICON: 
            case ViewType.LONG_ICON:
                RootWidget.height = 70;
                Type.height = 60;
                break;
        }
    }

    public void SetIcon(string iconPath) {
        IconSprite.spriteName = iconPath;
        IconFollower.SetActive(false);
    }

    public void SetIconFollower() {
        IconSprite.spriteName = string.Empty;
        IconFollower.SetActive(true);
    }

    public void SetValue(float value, bool percentage = false) {
        // Format adds thousands separators and at most one decimal: 1234.56 shows as 1,234.6 and 5
        // shows as 5. Percentage mode appends a percent sign.
        var format = percentage ? "{0:#,##0.#}%" : "{0:#,##0.#}";

        LeftValue.text = string.Empty;
        Arrow.SetActive(false);
        RightValue.text = string.Format(format, value);
        // Single values use the normal colour; level-up pairs below switch to the level-up colour,
        // so each setter resets it.
        RightValue.color = GUIColor.BuildingInfoSlotRightValue_Normal;
    }

    public void SetLevelUpValue(float leftValue, float rightValue, bool percentage = false) {
        var format = percentage ? "{0:#,##0.#}%" : "{0:#,##0.#}";

        LeftValue.text = string.Format(format, leftValue);
        Arrow.SetActive(true);
        RightValue.text = string.Format(format, rightValue);
        RightValue.color = GUIColor.BuildingInfoSlotRightValue_LevelUp;
    }

    public void SetValue(string value) {
        LeftValue.text = string.Empty;
        Arrow.SetActive(false);
        RightValue.text = value;
        RightValue.color = GUIColor.BuildingInfoSlotRightValue_Normal;
    }

    public void SetLevelUpValue(string leftValue, string rightValue) {
        LeftValue.text = leftValue;
        Arrow.SetActive(true);
        RightValue.text = rightValue;
        RightValue.color = GUIColor.BuildingInfoSlotRightValue_LevelUp;
    }

    public int GetHeight() {
        // Hidden rows report 0 so the bundle's stacking skips them.
        if (gameObject.activeSelf) {
            return RootWidget.height;
        }

        return 0;
    }
}
