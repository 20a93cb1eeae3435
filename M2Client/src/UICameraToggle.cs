/*
 * On enable, the toggle is shown at half alpha and marked disabled in tutorial mode; otherwise it
 * is shown at full alpha and the camera is set to NORMAL. The label always reads "Normal".
 */
using UnityEngine;

public class UICameraToggle : MonoBehaviour
{	
	public UILabel StatusLabel;
	bool mEnable;

    void OnEnable()
    {
        UpdateLabel();

        SytaVia.SpawnEventType mode = LevelController.Instance.GetCurrentSpawnEventType();

        // Only outside tutorial mode is the camera reset to NORMAL.
        if ((bool)LevelController.Instance.IsTutorialMode)
        {
            mEnable = false;
            this.GetComponent<UIWidget>().alpha = 0.5f;
        }
        else
        {
            mEnable = true;
            this.GetComponent<UIWidget>().alpha = 1.0f;
            OrbitGameObject.Instance.SetCamData(OrbitGameObject.CameraType.NORMAL, null);
            UpdateLabel(); 
        }
    }

    void OnClick()
    {
        UpdateLabel();
    }

	void UpdateLabel()
	{

        StatusLabel.text = "Normal";
	}
}
