/*
 * Mirrors one spawn point record onto a scene object and back again. UpdateFrom copies a
 * SpawnPointData into the public fields and the transform. BuildData later builds a new
 * SpawnPointData from those fields, the transform and the object's place in the hierarchy. Both
 * methods branch on Kind, so each kind carries its own set of fields, and BuildData leaves fields
 * outside that set at their defaults. Sky isle points also need a child named Info, whose local
 * position holds the info center.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SytaVia;
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
	public string GroupName;
	public SpawnPointKind Kind;
	public int SlotIndex;
	public SpawnTeamType TeamType;
	public Vector3 Scale;
	public string ResourceName;
	public int ResourceCount = 1;
	public float ResourceInterval;
	public SpawnPointConditionOption ConditionOption;
	public float BoundSize;
	public MapMeshInfo.eNavigationType NavigationType;
	public int NavMeshArea;
	public bool TownMainPath;
	public TownAnimType TownAnimType;
	
	public WorldMapTargetType WorldMapTargetType;
	public M2ObjectType SkyIsleType;
	public string SkyIsleCamName;
	public Vector3 Rot;
	public bool Open;
	public bool UseDataRotation;
	public Vector2 CenterRoot;
	public Vector2 TouchCollPos;
	public Vector2 TouchCollSize;
	
	public Vector3 InfoCenter;
	
	public int WarpTargetIndex;
	public int ActivateFlag;
	public float CameraStartDistance;
	public float CameraEndDistance;
	public string NpcName;

	public SpawnEventData[] SpawnEvents;
	public SpawnEventType MessageEventType;
	public SpawnMessageData[] MessageDatas;
	
	private GameObject mResource;

	/// <summary>
	/// This is looked up on every access. transform.Find returns null when no child is named Info,
	/// so the .gameObject access then throws. UpdateFrom and BuildData use it only for SKYISLE
	/// points.
	/// </summary>
	private GameObject mInfo
	{
		get 
		{
			return transform.Find("Info").gameObject;
		}
	}
	
	/// <summary>
	/// This sets the world rotation from Euler angles in degrees but leaves Rot unchanged, so
	/// BuildData still writes the old Rot for sky isle kinds.
	/// </summary>
	public void UpdateRotation(Vector3 rot)
	{
		transform.rotation = Quaternion.Euler(rot);
	}

	public void SetUseDataRotation(bool useData)
	{
		UseDataRotation = useData;
	}
	
	public void UpdateFrom(SpawnPointData data)
	{
		// An empty name is replaced by the kind's name, and the change is written into the
		// caller's data object as well as the game object.
		if (string.IsNullOrEmpty(data.Name))
		{
			data.Name = data.Kind.ToString();
		}
		
		gameObject.name = data.Name;
		GroupName = data.GroupName;
		gameObject.SetActive(data.Enabled);
		Kind = data.Kind;
		NavMeshArea = data.NavMeshArea;
		
		transform.position = SpawnDataUtil.GetPosition(data, 0.0f);
		
		Scale = SpawnDataUtil.GetScale(data);
		transform.localScale = Scale;
		
		if (Kind == SpawnPointKind.Item || Kind == SpawnPointKind.CrVein)
		{
			transform.rotation = SpawnDataUtil.GetDirection(data);
		}
		else if (Kind == SpawnPointKind.TownObject)
		{
			TownMainPath = data.TownMainPath;
			TownAnimType = data.TownAnimType;
			transform.rotation = SpawnDataUtil.GetDirection(data);
		}
		else if (Kind == SpawnPointKind.SKYISLE)
		{
			// Sky isles ignore the scale in the data and always use one, overriding the value set
			// above.
			Scale = Vector3.one;
			transform.localScale = Scale;
			
			Rot = new Vector3(data.SkyIsle.RotX, data.SkyIsle.RotY, data.SkyIsle.RotZ);
			transform.rotation = Quaternion.Euler(Rot);
			
			WorldMapTargetType = data.SkyIsle.TargetType;
			SkyIsleType = data.SkyIsle.Type;
			
			// A SKIP target keeps no camera name, and BuildData applies the same rule when saving.
			if( WorldMapTargetType == WorldMapTargetType.SKIP )
				SkyIsleCamName = string.Empty;
			else
				SkyIsleCamName = data.SkyIsle.CamName;
			
			Open = SpawnDataUtil.GetSkyIsleOpen(data);
			UseDataRotation = SpawnDataUtil.GetSkyIsleUseDataRotation(data);
			
			CenterRoot = new Vector2(data.SkyIsle.CenterRootX, data.SkyIsle.CenterRootY);
			TouchCollSize = new Vector2(data.SkyIsle.TouchCollSizeX, data.SkyIsle.TouchCollSizeY);
			TouchCollPos = new Vector3(data.SkyIsle.TouchCollPositionX, data.SkyIsle.TouchCollPositionY);
			
			InfoCenter = SpawnDataUtil.GetSkyIsleInfoCenter(data);
			
			mInfo.transform.localPosition = InfoCenter;
		}
		else if (Kind == SpawnPointKind.SKYISLE_DECO)
		{
			Rot = new Vector3(data.SkyIsleDeco.RotX, data.SkyIsleDeco.RotY, data.SkyIsleDeco.RotZ);
			transform.rotation = Quaternion.Euler(Rot);
		}
		else if (Kind == SpawnPointKind.MessageObject)
		{
			MessageEventType = data.MessageEventType;
			// ToArray copies the list into a new array, so later changes to the list in data are
			// not seen here.
			MessageDatas = data.MessageDatas.ToArray();
		}
		else if (Kind == SpawnPointKind.TeamObject)
		{
			this.TeamType = data.TeamType;
			transform.rotation = SpawnDataUtil.GetDirection(data);
		}
		else if (Kind == SpawnPointKind.MarketNpc)
		{
			NpcName = data.NpcName;
			transform.rotation = SpawnDataUtil.GetDirection(data);
		}
		else
		{
			transform.rotation = SpawnDataUtil.GetDirection(data);
		}

		// These fields are copied for every kind, but BuildData writes most of them back only for
		// some kinds.
		ResourceName = data.ResourceName;
		ResourceInterval = data.ResourceInterval;
		ConditionOption = data.ConditionOption;
		BoundSize = data.BoundSize;
		SlotIndex = data.SlotIndex;
		WarpTargetIndex = data.WarpTargetIndex;
		ActivateFlag = data.ActivateFlag;
		CameraStartDistance = data.CameraStartDistance;
		CameraEndDistance = data.CameraEndDistance;
		// This runs for every kind, so data.SpawnEvents must not be null.
		SpawnEvents = data.SpawnEvents.ToArray();
	}

	public SpawnPointData BuildData()
	{
		SpawnPointData data = new SpawnPointData();
		
		data.Name = gameObject.name;
		
		// Builds the group path from the parent up to, but not including, the hierarchy root,
		// joining the names with backslashes. For root/A/B/point the loop adds B, then A to get
		// A\B, and stops at A because A's parent is the root. The point must have a parent, and a
		// point placed directly under the root leaves GroupName at its default.
		StringBuilder groupPath = new StringBuilder();
		Transform groupAnchor = transform.parent;
		
		while(groupAnchor.parent != null)
		{
			if (groupPath.Length > 0)
				groupPath.Insert(0, "\\");
			
			groupPath.Insert(0, groupAnchor.name);
			
			groupAnchor = groupAnchor.parent;
		}
		
		if (groupPath.Length > 0)
			data.GroupName = groupPath.ToString();
		
		data.Enabled = gameObject.activeSelf;
		data.NavMeshArea = NavMeshArea;
		
		Vector3 pos = transform.position;		
		data.X = pos.x;
		data.Y = pos.y;
		data.Z = pos.z;
		
		// Only the fields listed for each kind are written. For example, Scale is saved only for
		// Item, CrVein and the sky isle kinds, and it is read from the Scale field rather than
		// from transform.localScale.
		if (Kind == SpawnPointKind.MapObject || Kind == SpawnPointKind.QuestObject)
		{
			data.ResourceName = ResourceName;
		}
		else if (Kind == SpawnPointKind.InteractiveObject)
		{
			data.ResourceName = ResourceName;
			data.CameraStartDistance = CameraStartDistance;
			data.CameraEndDistance = CameraEndDistance;
		}
		else if (Kind == SpawnPointKind.TrackingObject)
		{
			data.CameraStartDistance = CameraStartDistance;
			data.CameraEndDistance = CameraEndDistance;
		}
		else if (Kind == SpawnPointKind.Item || Kind == SpawnPointKind.CrVein)
		{
			data.ScaleX = Scale.x;
			data.ScaleY = Scale.y;
			data.ScaleZ = Scale.z;
			data.ResourceName = ResourceName;
			data.ResourceInterval = ResourceInterval;
			data.ConditionOption = ConditionOption;
		}
		else if (Kind == SpawnPointKind.TownObject)
		{
			data.ResourceInterval = ResourceInterval;
			data.TownMainPath = TownMainPath;
			data.TownAnimType = TownAnimType;
		}
		else if (Kind == SpawnPointKind.SKYISLE)
		{
			data.SkyIsle = new SkyIsleData();
			
			data.SkyIsle.RotX = Rot.x;
			data.SkyIsle.RotY = Rot.y;
			data.SkyIsle.RotZ = Rot.z;
			
			data.ScaleX = Scale.x;
			data.ScaleY = Scale.y;
			data.ScaleZ = Scale.z;
			
			data.ResourceName = ResourceName;
			
			data.SkyIsle.TargetType = WorldMapTargetType;
			data.SkyIsle.Type = SkyIsleType;
			
			if( WorldMapTargetType == WorldMapTargetType.SKIP )
				data.SkyIsle.CamName = string.Empty;
			else
				data.SkyIsle.CamName = SkyIsleCamName;
			
			data.SkyIsle.Open = Open;
			data.SkyIsle.UseDataRotation = UseDataRotation;
			
			data.SkyIsle.CenterRootX = CenterRoot.x;
			data.SkyIsle.CenterRootY = CenterRoot.y;
			data.SkyIsle.TouchCollSizeX = TouchCollSize.x;
			data.SkyIsle.TouchCollSizeY = TouchCollSize.y;
			data.SkyIsle.TouchCollPositionX = TouchCollPos.x;
			data.SkyIsle.TouchCollPositionY = TouchCollPos.y;
			
			// Reads the Info child's position back, so moving that child in the scene changes the
			// saved center.
			InfoCenter = mInfo.transform.localPosition;
			data.SkyIsle.InfoCenterX = InfoCenter.x;
			data.SkyIsle.InfoCenterY = InfoCenter.y;
			data.SkyIsle.InfoCenterZ = InfoCenter.z;
		}
		else if (Kind == SpawnPointKind.SKYISLE_DECO)
		{
			data.SkyIsleDeco = new SkyIsleDecoData();
			
			data.SkyIsleDeco.RotX = Rot.x;
			data.SkyIsleDeco.RotY = Rot.y;
			data.SkyIsleDeco.RotZ = Rot.z;
			
			data.ScaleX = Scale.x;
			data.ScaleY = Scale.y;
			data.ScaleZ = Scale.z;
			
			data.ResourceName = ResourceName;
		}
		else if(Kind == SpawnPointKind.MessageObject)
		{
			data.MessageEventType = MessageEventType;
			data.MessageDatas = new List<SpawnMessageData>(MessageDatas);
			data.ResourceName = ResourceName;
		}
		else if(Kind == SpawnPointKind.TeamObject)
		{
			data.TeamType = this.TeamType;
		}
		else if (Kind == SpawnPointKind.MarketNpc)
		{
			data.NpcName = this.NpcName;
		}
		
		// Only the yaw is saved as Direction, and this happens for every kind; the sky isle kinds
		// also store the full Rot above.
		data.Direction = transform.rotation.eulerAngles.y;
		data.BoundSize = BoundSize;
		data.SlotIndex = SlotIndex;
		data.WarpTargetIndex = WarpTargetIndex;
		data.ActivateFlag = ActivateFlag;
		data.Kind = Kind;
		
		// The new list holds the same event objects as SpawnEvents. Assigning their fields inside
		// foreach requires a class, so the clearing below also changes the component's own events.
		data.SpawnEvents = new List<SpawnEventData>(SpawnEvents);
		foreach (SpawnEventData eventItem in data.SpawnEvents)
		{
			if (eventItem.Kind == SpawnEventKind.Condition)
			{
				// Zeroes the fields that a condition type does not use. None clears all four,
				// AliveMonster keeps TargetFlag and TargetCount, MonsterAmount keeps TargetFlag
				// and TargetHp, and SpWave and DstEachParty keep AreaIndex. Other condition types
				// and non-condition events are left unchanged.
				switch (eventItem.ConditionType)
				{
				case SpawnConditionType.None :
					eventItem.TargetFlag = 0;
					eventItem.TargetHp = 0;
					eventItem.TargetCount = 0;
					eventItem.AreaIndex = 0;
					break;
				case SpawnConditionType.AliveMonster :
					eventItem.TargetHp = 0;
					eventItem.AreaIndex = 0;
					break;
				case SpawnConditionType.MonsterAmount :
					eventItem.TargetCount = 0;
					eventItem.AreaIndex = 0;
					break;
				case SpawnConditionType.SpWave :
					eventItem.TargetFlag = 0;
					eventItem.TargetHp = 0;
					eventItem.TargetCount = 0;
					break;
				case SpawnConditionType.DstEachParty :
					eventItem.TargetFlag = 0;
					eventItem.TargetHp = 0;
					eventItem.TargetCount = 0;
					break;
				}
			}
		}
		
		return data;
	}
}
