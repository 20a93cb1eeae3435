/*
 * Fills a story dialog box with a speaker image, name and line. The four Show methods differ only
 * in how they set the image, and ShowFaceDialog is the only one that works without a FacePortrait.
 */
using UnityEngine;

public class UIStoryDialogBundle : MonoBehaviour
{
	[SerializeField]
	public UIFacePortrait FacePortrait;

	[SerializeField]
	public UIProfile Profile;

	[SerializeField]
	public UILabel Name;

	[SerializeField]
	public UILabel Text;

	public void ShowFaceDialog(string texture, string name, string text)
	{
		if (FacePortrait != null)
		{
			FacePortrait.SetPortraitTexture(texture);
		}
		Name.text = name;
		Text.text = text;
	}

	public void ShowDialog(string texture, string name, string text)
	{
		Profile.SetProfileByTexture(ResourceMgr.LoadTexture(texture));
		Name.text = name;
		Text.text = text;
	}

	public void ShowPcDialog(int imageTableId, int frameTableId, string name, string text)
	{
		Profile.SetProfile(imageTableId, frameTableId, 0);
		Name.text = name;
		Text.text = text;
	}

	public void ShowNpcDialog(int npcCharacterId, string name, string text)
	{
		// Passing a null texture clears the profile image.
		Profile.SetProfileByTexture(null);
		Name.text = name;
		Text.text = text;
	}
}
