/*
 * Shows an NPC's name, a function label and a live distance to a target position, and starts
 * navigation for that NPC's function when clicked. SetNavigationInfo fills the labels and installs
 * the click handler on the object's UIEventListener. Update then recomputes the distance every
 * frame from the player's transform.
 */
using UnityEngine;
using SytaVia;
using static M2TableDB;

public class UINavigationButton : MonoBehaviour
{
	#region Component
	public UILabel NpcName = null;
	public UILabel FunctionName = null;
	public UILabel NpcDistance = null;
	#endregion

	private NpcFunction_Type mFunctionType;
	private Vector3 mTargetPosition = Vector3.zero;

	#region Method
	public void SetNavigationInfo(int npcSpawnID, Vector3 targetPosition)
	{
		NPC_Spawn_Data npcSpawnData = NPC_Spawn.GetDataByID(npcSpawnID);

		// An unparsable function type falls back to None.
		mFunctionType = M2EnumHelper.ToEnumFast<NpcFunction_Type>(npcSpawnData.FUNCTION_TYPE, NpcFunction_Type.None);
		mTargetPosition = targetPosition;

		NpcName.text = M2Util.OutputString(npcSpawnData.STRING_NAME, StringType.NPC_NAME, true);
		// The distance is the straight-line world distance from the player to the target,
		// formatted through INTERACTION_METER.
		NpcDistance.text = M2Util.OutputStringFormat(M2StrID.INTERACTION_METER, (M2.Player.Instance.Tm.position - mTargetPosition).magnitude);

		// For any other function type, FunctionName keeps whatever text it already had.
		switch(mFunctionType)
		{
		case NpcFunction_Type.Building:
			FunctionName.text = M2Util.OutputString(M2StrID.INTERACTION_BUILDING_BUTTON, StringType.UI, true);
			break;
		case NpcFunction_Type.Outpost_Reward_Box:
			FunctionName.text = M2Util.OutputString(M2StrID.INTERACTION_OUTPOST_REWARD_BOX_BUTTON, StringType.UI, true);
			break;
		case NpcFunction_Type.Quest_Outpost:
			FunctionName.text = M2Util.OutputString(M2StrID.INTERACTION_QUEST_OUTPOST_BUTTON, StringType.UI, true);
			break;
		case NpcFunction_Type.Outpost_Storage:
			FunctionName.text = M2Util.OutputString(M2StrID.TOWN_STORAGE, StringType.UI, true);
			break;
		}

		GetComponent<UIEventListener>().onClick = OnClickNavigationButton;
	}

	void Update()
	{
		NpcDistance.text = M2Util.OutputStringFormat(M2StrID.INTERACTION_METER, (M2.Player.Instance.Tm.position - mTargetPosition).magnitude);
	}

	/// <summary>
	/// Only the function type is passed, not the target position or the spawn id.
	/// </summary>
	public void OnClickNavigationButton(GameObject obj)
	{
		// 네비게이션
		InteractionSystem.Instance.SetNavigationFunction(mFunctionType, true);
	}
	#endregion
}
