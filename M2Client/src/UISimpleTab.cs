/// <summary>
/// Two-state tab: setting Value stores the flag and shows either the Select or the Deselect object
/// to match it.
/// </summary>
public class UISimpleTab : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Select;
	public UnityEngine.GameObject Deselect;
	public UILabel Label;
	public UIEventListener EventListener;
	private bool mSelect = false;

	public bool Value
	{
		get { return mSelect; }
		set
		{
			mSelect = value;
			Select.SetActive(mSelect);
			Deselect.SetActive(!mSelect);
		}
	}
}
