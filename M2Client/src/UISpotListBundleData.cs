/*
 * Draws one world-map spot entry. SetSpot hides both layouts and the indicator, then fills the
 * normal or the event layout by SPOT_TYPE, stores whether the spot is open in OpenSpot and dims
 * closed spots. Any other spot type leaves both layouts hidden. The background sprite follows
 * isSelect, and the event reward texture is cleared when the object is disabled.
 */
using UnityEngine;

public class UISpotListBundleData : MonoBehaviour
{
	public Transform		IndicatorRoot				= null;
	public UIIndicator		Indicator					= null;

	public GameObject		NormalSpotInfoRoot			= null;
	public UILabel			NormalSpotName				= null;
	public UISprite			NormalSpotDifficultIcon		= null;

	public GameObject		EventSpotInfoRoot			= null;
	public UITexture		EventTexture				= null;
	public UILabel			EventSpotName				= null;
	public UILabel			EventSpotLockState			= null;
	public UIEventListener	SpotListener				= null;
	public UISprite			BackgroundColor				= null;

	public UISprite			Dimmed						= null;
	public int				SpotId						= 0;

	public bool				OpenSpot					= false;

	private void Awake()
	{
		Indicator.UpdateIndicatorPos(IndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
	}

	public void SetSpot(Spot_Data data, bool isSelect)
	{
		SpotId					= (int)data.ID;

		// The reset keeps a reused row from showing the layout of the spot it held before.
		NormalSpotInfoRoot.SafeSetActive(false);
		EventSpotInfoRoot.SafeSetActive(false);
		Indicator.SafeSetVisible(false);

		if(data.SPOT_TYPE == "NORMAL")
		{
			NormalSpotInfoRoot.SafeSetActive(true);
			NormalSpotName.text				= GStageHelper.GetSpotNameWithDifficulty(data);

			Stage_Difficulty_Data	difficultyData	= M2TableDB.Stage_Difficulty.GetDataByNAME(data.DIFFICULTY);
			GUIHelper.SetSpotDifficulty(NormalSpotDifficultIcon, null, difficultyData);

			OpenSpot = Player.Instance.IsOpenSpotShowDialog((int)data.ID, false);
			Dimmed.SafeSetActive(OpenSpot == false);
		}
		else if(data.SPOT_TYPE == "EVENT")
		{
			Indicator.SafeSetVisible(IndicatorMgr.Instance.IsEventSpotPlayEnable(SpotId));

			EventSpotInfoRoot.SafeSetActive(true);
			EventSpotName.text				= GStageHelper.GetSpotName(data);

			OpenSpot = Player.Instance.IsOpenEventSpotShowDialog((int)data.ID, false);
			if(OpenSpot)
			{
				// Open event spots show their day-of-week text; closed ones show none.
				EventSpotLockState.text		= GStageHelper.GetOpenEventDayOfWeekString(data);
			}
			else
			{
				EventSpotLockState.text		= string.Empty;
			}
			Dimmed.SafeSetActive(OpenSpot == false);

			Item_Data itemData = GStageHelper.GetEventSpotRewardItemData(data);
			if (itemData == null)
			{
				// With no reward item the texture is cleared, so the previous spot's icon does not
				// stay.
				if(EventTexture != null)
					EventTexture.mainTexture		= null;
			}
			else
			{
				GItemHelper.SetItemIcon(itemData, EventTexture);
			}
		}

		if(isSelect == false)
			BackgroundColor.spriteName		= "BG_LIST_001";
		else
			BackgroundColor.spriteName		= "BG_LIST_002";
	}

	private void OnDisable()
	{
		// The texture reference is dropped when the row is disabled.
		if(EventTexture != null)
			EventTexture.mainTexture		= null;
	}
}
