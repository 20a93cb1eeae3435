/*
 * One star-reward box on a spot. Initialize stores the spot id and reward index, derives the
 * reward mask type, and sets the icon, effect, indicator and focus for the given state. Only
 * OPEN_READY boxes react to clicks: the click plays an opening effect and blocks input and ESC
 * until it ends, then sends a star-reward request for this spot and mask to the game server.
 * Pressing the box shows a tooltip for this index's reward item.
 */
using UnityEngine;
using System.Collections;

public class UISpotRewardBox : MonoBehaviour 
{
	public UIPanel				FxPanel						= null;
	public UIEventListener		RewardListener				= null;
	public UISprite				BoxStateIcon				= null;
	public UILabel				BoxRewardStar				= null;
	public SPOT_REWARD_BOX_STATE	BoxState					= SPOT_REWARD_BOX_STATE.OPEN;
	public GameObject			Indicator					= null;

	public enum SPOT_REWARD_BOX_STATE
	{
		OPEN = 0,
		OPEN_READY,
		CLOSE,
	}
	private SytaVia.SpotRewardMaskType	RewardMaskType;

	private int					mSpotId						= 0;
	private int					mSpotRewardIndex			= 0;

	private Fx					mFx							= null;

	private void Awake()
	{
		RewardListener.onClick	= OnClickReward;
		RewardListener.onPress	= OnPressReward;
	}

	private void OnDisable()
	{
		// The effect is stopped when the box is disabled.
		if(mFx != null)
			Fx.StopImmediately(ref mFx);
	}

	/// <summary>
	/// 보상Box 초기화 함수
	/// </summary>
	public void Initialize(int spotId, int index, int star, SPOT_REWARD_BOX_STATE state)
	{
		mSpotId						= spotId;
		mSpotRewardIndex			= index;
		BoxState					= state;
		BoxRewardStar.text			= GUIHelper.GetLabelByNumberFormat(star);

		RewardMaskType				= GStageHelper.IndexToSpotRewardMaskType(mSpotRewardIndex);

		// The old effect and focus info are cleared so nothing from a previous state remains.
		if(mFx != null)
			Fx.StopImmediately(ref mFx);

		UIFocusInfo.RemoveAllFocusInfo(RewardListener);

		GameObjectExt.SafeSetActive(Indicator, false);

		switch(state)
		{
		case SPOT_REWARD_BOX_STATE.OPEN:
			{
				BoxStateIcon.spriteName	= "ICON_REWARD_002";
			}
			break;
		case SPOT_REWARD_BOX_STATE.OPEN_READY:
			{
				GameObjectExt.SafeSetActive(Indicator, true);
				BoxStateIcon.spriteName	= "ICON_REWARD_001";
				mFx				= Fx.CreateAndPlay("UI_EFFECT@STAR_BOX_BG_01", BoxStateIcon.transform, FxUsage.UI);
				UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(FxPanel, mFx.gameObject, true);
				// The focus index is 1-based: reward index 0 registers as 1.
				UIFocusInfo.SetFocusInfo(RewardListener, UIFocusKind.SPOT_STAR_REWARD_BOX, mSpotRewardIndex + 1, false);
			}
			break;
		case SPOT_REWARD_BOX_STATE.CLOSE:
			BoxStateIcon.spriteName		= "ICON_REWARD_001";
			break;
		}
	}

	public void OnClickReward(GameObject obj)
	{
		// OPEN and CLOSE boxes ignore clicks.
		if(BoxState != SPOT_REWARD_BOX_STATE.OPEN_READY)
			return;

		StartCoroutine(Co_SpotRewardBox());
	}

	private IEnumerator Co_SpotRewardBox()
	{
		if(mFx != null)
			Fx.StopImmediately(ref mFx);
		mFx				= Fx.CreateAndPlay("UI_EFFECT@STAR_BOX_OPEN_01", BoxStateIcon.transform, FxUsage.UI);
		UIAutoRenderQueue.SetAutoRenderQueuePanelForward(BoxStateIcon, mFx.gameObject, true);
		M2.UI.OnRestrictInput();
		M2.UI.OnRestrictESC();

		// Input stays blocked for the effect's duration plus 1.25 seconds and is released before
		// the request is sent.
		yield return new WaitForSeconds(mFx.Duration + 1.25f);
		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();

		M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket p = new M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket();
		p.SpotId						= mSpotId;
		// The mask type is sent as a byte.
		p.SpotRewardMaskType			= (byte)RewardMaskType;
		M2Network.GGameServer.Instance.Send(p);

		yield return null;
	}

	public void OnPressReward(GameObject go, bool state)
	{
		int			itemTableId		= 0;
		int			itemCnt			= 0;

		Spot_Data	data;
		// No tooltip is shown unless the spot's data is found through TryGetOpenSpotData.
		if(GStageHelper.TryGetOpenSpotData(mSpotId, out data))
		{
			Item_Data	itemData	= null;

			itemData			= M2TableDB.Item.GetDataByNAME(data.STAR_REWARD_[mSpotRewardIndex]);
			itemCnt				= (int)data.STAR_REWARD_COUNT_[mSpotRewardIndex];
			// A count of 1 or less is passed as 0.
			if(itemCnt <= 1)
				itemCnt	= 0;

			if(itemData == null)
				return;

			itemTableId		= (int)itemData.ID;

			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(
				gameObject, 
				Player.Instance, 
				itemTableId, 
				state,
				true,
				itemCnt));
		}
	}
}
