/*
 * Models a harvestable node that holds a queue of items, one per harvest. Init fills the queue and
 * reads the range, effect, sound and animation names from the gathering table. Characters then
 * reserve slots, GetHarvestDuration decides whether and how fast each may harvest, and
 * OnHarvestComplete dequeues the front item. It also notifies the level controller and disappears
 * after the last item. The reservation list is shared by these methods and cleared on disable.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using System.Collections;
using System.Collections.Generic;
using M2;
using GatheringItem = M2Client.GatheringItem;

public class M2Gathering : M2Object
{
	public override M2ObjectType Type
	{
		get { return M2ObjectType.Gathering; }
	}

	public const float DISAPPEAR_TIME = 1f;

	GameObject mGatheringFX = null;

	public M2Float GatheringRange;
	public M2Float GatheringRangeSq;
	public M2Float AdditionalGatheringRangeSq;

	public string MotionName;
	public string ToolMeshName;
	public string SEName;
	public string FxName;

	private List<M2CombatCharacterBase>	mReservedHarvestCharacterList = new List<M2CombatCharacterBase>();
	private Queue<GatheringItem>		mGatheringItemQueue = new Queue<GatheringItem>();

	/// <summary>
	/// Reports the category of the front item; with an empty queue it logs an error and falls back
	/// to FOOD, which also steers the bonus and speed methods below.
	/// </summary>
	public ItemCategory GatheringItemCategory {
		get {
			if (mGatheringItemQueue.Count == 0) {
				Debug.LogError("mGatheringItemQueueCount Is Zero");
				return ItemCategory.FOOD;
			}
			return mGatheringItemQueue.Peek().GatheringItemCategory;
		}
	}
	public M2Int ResourceValue {
		get {
			if (mGatheringItemQueue.Count == 0) {
				return 0;
			}
			return mGatheringItemQueue.Peek().ResourceValue;
		}
	}

	public int GatheringItemTableId {
		get {
			if (mGatheringItemQueue.Count == 0) {
				return 0;
			}
			return (int)mGatheringItemQueue.Peek().GatheringItemTableId;
		}
	}
	public int RemainGatheringCount {
		get {
			return mGatheringItemQueue.Count;
		}
	}
	public M2Int TotalGatheringCount {
		get;
		private set;
	}
	/// <summary>
	/// Zero-based index of the next harvest: with 5 items in total and 3 remaining, it is 2.
	/// </summary>
	public int GatheringIndex {
		get {
			return (int)TotalGatheringCount - RemainGatheringCount;
		}
	}

	public override void InitComponent()
	{
		base.InitComponent();
	}

	public void SetGatheringFX()
	{
		DisableGatheringFX();
		mGatheringFX = ResourceMgr.Instance.SpawnObject(FxName, -1, false);

		mGatheringFX.transform.position = Tm.position;

		GameObjectExt.SafeGetComponent<HideOnFadeOut>(mGatheringFX);
		XffectDistance xd		= GameObjectExt.SafeGetComponent<XffectDistance>(mGatheringFX);
		xd.Distance				= 10f;
		xd.FadeDistance			= 11f;
		xd.FadeDuration			= 0.5f;
	}

	private void DisableGatheringFX()
	{
		if( mGatheringFX != null )
		{
			XffectDistance xd = mGatheringFX.GetComponent<XffectDistance>();
			if( xd != null )
			{
				xd.SetForceDisable();
			}
			ResourceMgr.Instance.DespawnObject(mGatheringFX);
			mGatheringFX = null;
		}
	}

	void OnEnable()
	{
		GraphicUtil.ResetShader(gameObject);
		GameObjectExt.SafeGetComponent<HideOnFadeOut>(gameObject);
	}

	void OnDisable()
	{
		HideOnFadeOut fadeScript = GetComponent<HideOnFadeOut>();
		// The effect is kept when the object was disabled by a forced hide, and torn down
		// otherwise.
		bool visible = (fadeScript != null) && fadeScript.IsForcedInvisible;
		if( visible == false )
		{
          DisableGatheringFX();
        }

        mReservedHarvestCharacterList.Clear();
	}

	public void OnHarvestComplete(M2CombatCharacterBase character)
	{
		// This is evaluated before the dequeue below, so a count of 1 means this harvest takes the
		// last item.
		bool lastGathering = (RemainGatheringCount <= 1);

		mReservedHarvestCharacterList.Remove(character);
		LevelController.Instance.OnHarvestGathering(character, this, lastGathering);

		mGatheringItemQueue.Dequeue();
		if (lastGathering) {
			DisableGatheringFX();
			Disappear(DISAPPEAR_TIME);
		}
	}

	public bool Init(SpawnGatheringInstance instanceData)
	{
		mGatheringItemQueue.Clear();
		for (int i = 0; i < instanceData.GatheringItemList.Count; ++i) {
			mGatheringItemQueue.Enqueue(new GatheringItem(instanceData.GatheringItemList[i]));
		}
		TotalGatheringCount = mGatheringItemQueue.Count;

		Gathering_Data data = M2TableDB.Gathering.GetDataByNAME(instanceData.InstanceName);
		TableId = data.ID;
		FxName = data.FX;
		// The table range is divided by 1000; for example 1500 gives 1.5 and a squared range of
		// 2.25, while the additional range adds 2 before squaring, giving 12.25.
		GatheringRange = data.GATHERING_RANGE/1000.0f;
		GatheringRangeSq = GatheringRange * GatheringRange;
		AdditionalGatheringRangeSq = ((GatheringRange + 2) * (GatheringRange + 2));
		SEName = data.SE;
		// The sound is preloaded only when sound effects are enabled in the options.
		if (OptionData.Instance.SoundEffect) {
			ResourceMgr.LoadSoundEffect(SEName);
		}

		MotionName = data.ANIMATION;
		ToolMeshName = data.TOOL_MESH;
		
		InitRendererLayerForLighting(SceneLayer._3DCharacter);
		return true;
	}


	public bool CanHarvest(M2CombatCharacterBase character)
	{
		return GetHarvestDuration(character) > 0;
	}

	public int GetHarvestBonusStat(M2CombatCharacterBase character)
	{
		if( GatheringItemCategory == ItemCategory.FOOD ) {
			return (int)character.Stat.INCREASE_FOOD_GATHERING;
		}
		else if( GatheringItemCategory == ItemCategory.RESOURCES ) {
			return (int)character.Stat.INCREASE_RESOURCE_GATHERING;
		}
		return 0;
	}

	public bool IsExpertHarvest(M2CombatCharacterBase character)
	{
		if( GatheringItemCategory == ItemCategory.FOOD &&
			(int)character.Stat.FOOD_GATHERING_SPEED > 0 ) {
			return true;
		}
		else if( GatheringItemCategory == ItemCategory.RESOURCES && 
			(int)character.Stat.RESOURCE_GATHERING_SPEED > 0 ) {
			return true;
		}
		return  false;
	}
	
	/// <summary>
	/// Returns -1 when nothing remains or the character cannot take a slot; otherwise 3 divided by
	/// the speed factor, so a gathering speed stat of 50 gives a factor of 1.5 and a duration of 2.
	/// </summary>
	public float GetHarvestDuration( M2CombatCharacterBase character )
	{	
		if (RemainGatheringCount <= 0) {
			return -1;
		}

		if (!CanReserveHarvest(character)) {
			// With one item left and every slot held, the character can still displace the first
			// holder, unless that holder is already harvesting or has a bonus stat at least as
			// high.
			if (RemainGatheringCount == 1) {
				M2CombatCharacterBase reservedCharacter = mReservedHarvestCharacterList[0];
				if (reservedCharacter.ActionSystem.State == ActionState.Harvest
					|| GetHarvestBonusStat(reservedCharacter) >= GetHarvestBonusStat(character)) {
					return -1;
				}
			}
			else {
				return -1;
			}
		}

		// Categories other than FOOD and RESOURCES keep a factor of 1, which gives a 3 second
		// duration.
		float harvestSpeed = 1;

		if( GatheringItemCategory == ItemCategory.FOOD ) {
			harvestSpeed = (100 + character.Stat.FOOD_GATHERING_SPEED) / 100.0f;
		}
		else if( GatheringItemCategory == ItemCategory.RESOURCES ) {
			harvestSpeed = (100 + character.Stat.RESOURCE_GATHERING_SPEED) / 100.0f;
		}	

		return ( 3 / harvestSpeed );
	}

	public void AddReserveHarvest(M2CombatCharacterBase character)
	{
		if( !mReservedHarvestCharacterList.Contains(character)){
			mReservedHarvestCharacterList.Add(character);
		}
	}
	
	public void RemoveReserveHarvest(M2CombatCharacterBase character)
	{
		mReservedHarvestCharacterList.Remove(character);
	}
	
	/// <summary>
	/// A character fits while fewer characters are reserved than items remain, or if it already
	/// holds a reservation.
	/// </summary>
	public bool CanReserveHarvest(M2CombatCharacterBase character)
	{
		if( mReservedHarvestCharacterList.Count < this.RemainGatheringCount ){
			return true;
		}
		else {
			if( mReservedHarvestCharacterList.Contains(character) ) {
				return true;
			}
		}
		return false;
	}

	public void ClearReservedList()
	{
		mReservedHarvestCharacterList.Clear();
	}

	public bool IsAlreadyReserveHarvest(M2CombatCharacterBase character)
	{
		if (mReservedHarvestCharacterList.Contains(character)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks the first reserved character not currently in the Harvest state, or null if there is
	/// none.
	/// </summary>
	public M2CombatCharacterBase GetNotYetHarvestCharacter()
	{
		if( mReservedHarvestCharacterList.Count > 0 ){
			for(int i = 0; i < mReservedHarvestCharacterList.Count; ++i ){
				M2CombatCharacterBase result = mReservedHarvestCharacterList[i];
				if( result.ActionSystem.State != ActionState.Harvest ) {
					return  result;
				}
			}
		}
		return  null;
	}
}
