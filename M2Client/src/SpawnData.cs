/*
 * Defines the XML layout of a map's spawn file: a root holding a flat list of spawn points, each
 * with optional sub-elements for town decorations, sky isles, monster events and message
 * conditions. It also defines static extension methods that query this data. Most lookups scan
 * SpawnPoints in file order, filter by Kind and then by SlotIndex or Index, and return the first
 * match, a random match or the nearest one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 스폰 데이타 정보.
/// </summary>
[XmlRoot]
public class SpawnData
{
	[XmlAttribute]
	public int					Version;		// 버전
	[XmlAttribute]
	public string				Name;			// 파일 이름
	[XmlAttribute]
	public string				MapName;		// 맵 파일명
	/// <summary>
	/// Tagging the list with XmlElement makes XmlSerializer read each point as a repeated
	/// SpawnPointData element directly under the root, with no wrapper element around the list.
	/// </summary>
	[XmlElement("SpawnPointData")]
	public List<SpawnPointData>	SpawnPoints;	// 스폰 위치 리스트
}

/// <summary>
/// One placed point on the map. Kind decides which of the optional sub-elements below matter, and
/// each helper reads only the ones that belong to the kind it filters for.
/// </summary>
public class SpawnPointData
{
	[XmlAttribute]
	public int					Index;			// 인덱스
	[XmlAttribute]
	public string				Name;			// 이름
	[XmlAttribute]
	public string				GroupName;		// 그룹 이름
	[XmlAttribute]
	public bool					Enabled;
	
	// 위치, 방향, 크기
	[XmlAttribute]
	public float				X;				// 좌표 (왼오른)
	[XmlAttribute]
	public float				Y;				// 좌표 (위아래)
	[XmlAttribute]
	public float				Z;				// 좌표 (앞뒤)
	[XmlAttribute]
	public float				Direction;		// 방향
	[XmlAttribute]
	public float				ScaleX;			// 크기 X
	[XmlAttribute]
	public float				ScaleY;			// 크기 Y
	[XmlAttribute]
	public float				ScaleZ;			// 크기 Z
	
	// 리소스 정보
	[XmlAttribute]
	public string				ResourceName;	// 리소스 이름
	
	[XmlAttribute]
	public float				ResourceInterval;
	[XmlAttribute]
	public float				BoundSize;
	/// <summary>
	/// Per-kind slot number used by most lookups. For building points, values of 128 and above also
	/// address BuildLibrary slots through the 128-offset helpers.
	/// </summary>
	[XmlAttribute]
	public int					SlotIndex;
	[XmlAttribute]
	public int					WarpTargetIndex;
	[XmlAttribute]
	public int					ActivateFlag;
	[XmlAttribute]
	public int					NavMeshArea;
	/// <summary>
	/// Most queries in SpawnDataUtil filter on this value before they look at any other field.
	/// </summary>
	[XmlAttribute]
	public SytaVia.SpawnPointKind	Kind;
	[XmlAttribute]
	public SytaVia.SpawnPointConditionOption	ConditionOption;
	[XmlAttribute]
	public SytaVia.SpawnTeamType			TeamType;
	
	// 타운 데코와 관련된 정보
	[XmlElement("TownDecoInstanceData")]
	public TownDecoInstanceData	TownDeco;		// 타운 장식물 정보. (Town Only)
	[XmlAttribute]
	public bool TownMainPath;					// 메인 동선 사용 여부. (Town Only)
	[XmlAttribute]
	public TownAnimType TownAnimType;			// 타운 모션 타입 (Town Only)
	
	// 하늘섬과 관련된 정보
	[XmlElement("SkyIsleData")]
	public SkyIsleData	SkyIsle;				// 하늘섬 정보. 
	[XmlElement("SkyIsleDecoData")]
	public SkyIsleDecoData	SkyIsleDeco;		// 하늘섬 장식 정보. 
	
	// 몬스터와 관련된 정보.
	[XmlElement("SpawnEventData")]
	public List<SpawnEventData>	SpawnEvents;	// 생성 이벤트 정보.
	[XmlAttribute]
	public SytaVia.SpawnEventType	MessageEventType;			// 말풍선이날아다닐 이벤트 타입.
	[XmlElement("MessageDatas")]
	public List<SpawnMessageData>	MessageDatas;				// 말풍선 표시 조건들
	[XmlAttribute]
	public float				CameraStartDistance;
	[XmlAttribute]
	public float				CameraEndDistance;
	
	/// <summary>
	/// XmlSerializer builds points through this constructor and then assigns only the attributes
	/// that are present, so a point that omits ScaleX, ScaleY and ScaleZ keeps a unit scale instead
	/// of zero.
	/// </summary>
	public SpawnPointData()
	{
		ScaleX = ScaleY = ScaleZ = 1.0f;
	}
	/// <summary>
	/// Only the yaw of the rotation is kept: Euler angles (30, 90, 0) store Direction 90 and drop
	/// the 30-degree pitch.
	/// </summary>
	public SpawnPointData(Vector3 pos, Quaternion rot)
	{
		X = pos.x;
		Y = pos.y;
		Z = pos.z;
		
		Direction = rot.eulerAngles.y;
	}
	
	// NPC name
	[XmlAttribute]
	public string NpcName;
}

[System.Serializable]
public class SpawnMessageData
{
	[XmlAttribute] public SpawnMessageCondition	Condition;
	[XmlAttribute] public int					Value;
	[XmlAttribute] public string				StringNameId;
}
[System.Serializable]
public class SkyIsleData
{
	[XmlAttribute]
	public M2ObjectType	Type;
	[XmlAttribute]	public float	RotX;
	[XmlAttribute]	public float	RotY;
	[XmlAttribute]	public float	RotZ;
	// 배경 마진 옵션
	[XmlAttribute]	public float	CenterRootX;	// 배경 중심점 위치
	[XmlAttribute]	public float	CenterRootY;	// 배경 중심점 위치
	[XmlAttribute]	public float	TouchCollPositionX;	// 터치 콜리젼 위치
	[XmlAttribute]	public float	TouchCollPositionY;	// 터치 콜리젼 위치
	[XmlAttribute]	public float	TouchCollSizeX;	// 터치 콜리젼 크기
	[XmlAttribute]	public float	TouchCollSizeY;	// 터치 콜리젼 크기
	// 정보창 등의 노출 위치
	[XmlAttribute]	public float	InfoCenterX;		// 타이틀팝업, 체력측정기 알림창 위치
	[XmlAttribute]	public float	InfoCenterY;		// 타이틀팝업, 체력측정기 알림창 위치
	[XmlAttribute]	public float	InfoCenterZ;		// 타이틀팝업, 체력측정기 알림창 위치
	// Open SkyIsle
	[XmlAttribute]	public bool	Open;			// Sky Isle 열림 닫힘.
	[XmlAttribute]	public bool	UseDataRotation;			// Sky Isle 생성 될 때, Data 설정값에 따라 회전 여부
	// WorldMap Cam
	[XmlAttribute]	public string	CamName;			// 카메라 Name		
	[XmlAttribute]	public WorldMapTargetType	TargetType;	// 타켓 타입
}
[System.Serializable]
public class SkyIsleDecoData
{
	[XmlAttribute]	public float	RotX;
	[XmlAttribute]	public float	RotY;
	[XmlAttribute]	public float	RotZ;
}

/// <summary>
/// 스폰 이벤트에 대한 변수.
/// </summary>
[System.Serializable]
public class SpawnEventData
{
	[XmlAttribute]
	public SytaVia.SpawnEventType	Type;			// 생성 시점
	[XmlAttribute]
	public SytaVia.SpawnEventKind	Kind;			// 생성 유형
	
	[XmlAttribute]
	public int					Group;			// 그룹
	[XmlAttribute]
	public int					Flag;			// 생성식별 플래그 : 인스턴스에서 유니크한 값.
	
	/// <summary>
	/// Range only constrains the Unity Inspector slider. XmlSerializer ignores it, so a loaded file
	/// can still hold values outside -100..100.
	/// </summary>
	[XmlAttribute, Range(-100,100)]
	public int					AdditionalLevel;// 몬스터의 기본 레벨에서 플러스해서 보여줄 레벨.

	[XmlAttribute]
	public SytaVia.SpawnConditionType	ConditionType;	// 생성 조건 타입
	[XmlAttribute]
	public float				TimeValue;				// 시간 정보
	[XmlAttribute]
	public int					TargetFlag;				// 대상 식별 플래그
	[XmlAttribute]
	public int					TargetCount;			// 대상 생성 수
	[XmlAttribute, Range(0,100)]	
	public int					TargetHp;				// 대상 생명력.
	[XmlAttribute]
	public int					AreaIndex;				// 영역 인덱스
	[XmlAttribute]
	public float				SightRange;				// 몬스터 시야영역 범위
	
	[XmlAttribute]
	public bool					Hostile;		// 적대적 여부
	[XmlAttribute]
	public bool					Roaming;		// 로밍
	[XmlAttribute]
	public bool					StageGoal;		// 스테이지 목표 보스 몬스터인지 여부
	/// <summary>
	/// Candidates for the spawned instance. Their Rate values are relative weights read by
	/// GetRandomSpawnInstanceName.
	/// </summary>
	[XmlElement("SpawnInstanceData")]
	public List<SpawnInstanceData> SpawnInstances;
	[XmlAttribute]
	public bool					PlaySpawnAnimationIgnoreDistance;		// 거리 상관없이 스폰 에니메이션 재생.
	[XmlAttribute]
	public bool					EnableChasePc;
	[XmlAttribute]
	public string				CameraFileName;		// 메인 UI 카메라 값이 있을 경우
	[XmlAttribute]
	public string				WorldCameraName;		// 월드 맵 카메라 값이 있을 경우
}
[System.Serializable]
public class SpawnInstanceData
{
	[XmlAttribute]
	public string	Name;
	[XmlAttribute]
	public int		Rate;
}

/// <summary>
/// 타운 장식물 정보
/// </summary>
[System.Serializable]
public class TownDecoInstanceData
{
	[XmlAttribute] public MapMeshInfo.eNavigationType	NavigationType;	// 내비게이션 타입
	[XmlAttribute] public float		RotX;
	[XmlAttribute] public float		RotY;
	[XmlAttribute] public float		RotZ;
}

public static class SpawnDataUtil
{
	/// <summary>
	/// Returns the first runtime point whose PointIndex and whose instance's SpawnEventKind both
	/// match. Returns null when the list is null or nothing matches.
	/// </summary>
	public static SytaVia.SpawnPoint GetSpawnPoint(this List<SytaVia.SpawnPoint> spawnInstances, int index, SytaVia.SpawnEventKind eventKind)
	{
		if(spawnInstances == null)
			return null;
		
		for(int i = 0; i < spawnInstances.Count; ++i)
		{
			if(spawnInstances[i].PointIndex == index && spawnInstances[i].SpawnInstance.SpawnEventKind == eventKind)
				return spawnInstances[i];
		}
		
		return null;
	}
	/// <summary>
	/// Results are grouped by the order of kinds and then by file order, and a kind passed twice
	/// adds its points twice. For example, kinds (A, B) over points [B1, A1, B2] give [A1, B1, B2],
	/// and an empty kinds array gives an empty list.
	/// </summary>
	public static List<SpawnPointData>		GetSpawnPointsOfKind(this SpawnData data, params SytaVia.SpawnPointKind[] kinds)
	{
		List<SpawnPointData> resultList = new List<SpawnPointData>();
		if (data.SpawnPoints == null)
		{
			return resultList;
		}

		for (int i = 0; i < kinds.Length; i++)
		{
			SytaVia.SpawnPointKind kind = kinds[i];
			for (int j = 0; j < data.SpawnPoints.Count; j++)
			{
				SpawnPointData point = data.SpawnPoints[j];
				if (point.Kind == kind)
				{
					resultList.Add(point);
				}
			}
		}

		return resultList;
	}
	/// <summary>
	/// Stops at the first point of the given kind, and returns false when SpawnPoints is null.
	/// </summary>
	public static bool	HasSpawnPointsOfKind(this SpawnData data, SytaVia.SpawnPointKind kinds)
	{
		if (data.SpawnPoints == null)
		{
			return false;
		}

		for (int j = 0; j < data.SpawnPoints.Count; j++)
		{
			SpawnPointData point = data.SpawnPoints[j];
			if (point.Kind == kinds)
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Unlike the other overload, this one accepts a null data and keeps only Monster points. The
	/// break adds a point once even when several of its events match.
	/// </summary>
	public static List<SpawnPointData>	GetSpawnPointsOfKind(this SpawnData data, SytaVia.SpawnEventType eventType, SytaVia.SpawnEventKind eventKind)
	{
		List<SpawnPointData> resultList   = new List<SpawnPointData>();

		if(data == null) return resultList;
		
		if (data.SpawnPoints == null)
			return resultList;

		for (int j = 0; j < data.SpawnPoints.Count; j++)
		{
			SpawnPointData point = data.SpawnPoints[j];
			// 몬스터 생성 포인트 들을 검사해서 해당 정보의 몬스터를 뽑는다.
			if (point.Kind == SytaVia.SpawnPointKind.Monster)
			{
				for (int i = 0; i < point.SpawnEvents.Count; i++)
				{
					SpawnEventData spawnEvent = point.SpawnEvents[i];
					if (spawnEvent.Type == eventType &&
						spawnEvent.Kind == eventKind)
					{
						resultList.Add(point);
						break;
					}
				}
			}
		}

		return resultList;
	}
	/// <summary>
	/// Scans Monster points in file order and returns the first stage-goal event. Only the first
	/// event of eventType on each point is tested, so a later matching event on the same point is
	/// not seen. The event's Kind must also differ from the enum's zero value, which is also what
	/// eventType defaults to.
	/// </summary>
	public static SpawnEventData	GetBossSpawnEventData(this SpawnData data, SytaVia.SpawnEventType eventType = default(SytaVia.SpawnEventType))
	{
		for(int i = 0; i < data.SpawnPoints.Count; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			if(point.Kind == SytaVia.SpawnPointKind.Monster)
			{
				SpawnEventData eventData = point.GetSpawnEventData(eventType);
				
				if(eventData != null && eventData.Kind != default(SytaVia.SpawnEventKind) && eventData.StageGoal)
					return eventData;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the first event whose Type matches, or null when none does.
	/// </summary>
	public static SpawnEventData	GetSpawnEventData(this SpawnPointData data, SytaVia.SpawnEventType eventType)
	{
		for (int i = 0; i < data.SpawnEvents.Count; i++)
		{
			SpawnEventData spawnEvent = data.SpawnEvents[i];
			if (spawnEvent.Type == eventType)
			{
				return spawnEvent;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns null when SpawnPoints is null but an empty list when nothing matches, so callers
	/// must handle both.
	/// </summary>
	public static List<SpawnPointData> GetSkyIsleSpawnPointListByType(this SpawnData data, M2ObjectType type)
	{
		if(data.SpawnPoints == null)
			return null;
		
		List<SpawnPointData> list = new List<SpawnPointData>();
		
		for(int i = 0; i < data.SpawnPoints.Count; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			
			if(point.Kind == SytaVia.SpawnPointKind.SKYISLE &&
			   point.SkyIsle.Type == type)
			   list.Add(point);
		}
		return list;
	}
	
	/// <summary>
	/// Matches on Index rather than SlotIndex, and only among Monster points; the first one in file
	/// order wins.
	/// </summary>
	public static SpawnPointData GetSpawnPointData(this SpawnData data, SytaVia.SpawnPointKind kind, int index)
	{
		if(data.SpawnPoints == null)
			return null;
		
		for(int i = 0; i < data.SpawnPoints.Count ; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			if(point.Kind == SytaVia.SpawnPointKind.Monster &&
				point.Index == index)
				return point;
		}
		return null;
	}
	
	public static SpawnPointData	GetLandSkyIsleSpawnPointByIndex(this SpawnData data, int index)
	{
		if(data.SpawnPoints == null)
			return null;
		
		for(int i = 0; i < data.SpawnPoints.Count ; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			if(point.Kind == SytaVia.SpawnPointKind.SKYISLE &&
			   point.SkyIsle.Type == M2ObjectType.LandSkyIsle &&
			   point.SlotIndex == index )
				return point;
		}
		return null;
	}
	
	/// <summary>
	/// Collects every BuildingNpc point with the requested SlotIndex and picks one at random, so
	/// points that share a slot act as alternative spawn spots.
	/// </summary>
	public static SpawnPointData	GetTownBuildingNpcSpawnPointByIndex(this SpawnData data, int index)
	{
		if(data.SpawnPoints == null)
			return null;
		
		SpawnPointData zPoint = null;
		List<SpawnPointData>	pointList = new List<SpawnPointData>();
		
		for(int i = 0; i < data.SpawnPoints.Count ; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			
			if(point .Kind != SytaVia.SpawnPointKind.BuildingNpc)
				continue;
			
			if(point.SlotIndex == index )
			{
				pointList.Add(point);
			}
		}
		
		if(pointList.Count != 0)
		{
			// The integer overload of Random.Range excludes the upper bound, so the index runs
			// from 0 to Count-1.
			int rndIndex = UnityEngine.Random.Range(0,pointList.Count);
			zPoint = pointList[rndIndex];
		}
		
		return zPoint;
	}
	
	/// <summary>
	/// Finds the BuildingNpc point nearest to (x, z) on the ground plane and ignores height.
	/// </summary>
	public static SpawnPointData GetTownBuildingNpcSpawnPoint(this SpawnData data, float x, float z)
	{
		if(data.SpawnPoints == null)
			return null;
		
		SpawnPointData zPoint = null;
		
		for(int i = 0; i < data.SpawnPoints.Count; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			if(point .Kind != SytaVia.SpawnPointKind.BuildingNpc)
				continue;
			
			if(zPoint == null)
			{
				zPoint = point;
			}
			else
			{
				float distY = point.X - x;
				float distZ = point.Z - z;
				
				float curY 	= zPoint.X - x;
				float curZ 	= zPoint.Z - z;
				
				// Comparing squared distances avoids a square root, and <= lets a later point win
				// a tie. From (0, 0), points at (3, 4) and (4, 3) both give 25, so the second one
				// is kept.
				if(distY*distY + distZ*distZ <= curY*curY + curZ*curZ)
				{
					zPoint = point;
				}
			}
		}
		
		return zPoint;
	}
	
	public static SpawnPointData	GetTownFactionNpcSpawnPointByIndex(this SpawnData data, int index)
	{
		if(data.SpawnPoints == null)
			return null;
		for(int i = 0; i < data.SpawnPoints.Count ; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			
			if(point .Kind != SytaVia.SpawnPointKind.TownFactionList)
				continue;
			
			if(point.SlotIndex == index )
				return point;
		}
		return null;
	}
	
	/// <summary>
	/// Uniform random pick among all points of the kind; returns null when there are none.
	/// </summary>
	public static	SpawnPointData	GetRandomSpawnPointOfKind(this SpawnData data, SytaVia.SpawnPointKind kind)
	{
		List<SpawnPointData> points = data.GetSpawnPointsOfKind(kind);
		if(points.Count == 0)
			return null;
		
		int rnd = UnityEngine.Random.Range(0, points.Count);
		return points[rnd];
	}
	
	/// <summary>
	/// Prefers the point in slot GBattleZoneHelper.TownBattlePCStartSlot, and falls back to a
	/// random point of the kind when no point uses that slot.
	/// </summary>
	public static	SpawnPointData	GetTownBattlePCSpawnPointOfKind(this SpawnData data, SytaVia.SpawnPointKind kind)
	{
		int pveSlot = GBattleZoneHelper.TownBattlePCStartSlot;
		List<SpawnPointData> points = data.GetSpawnPointsOfKind(kind);
		if(points.Count == 0)
			return null;
		
		for(int i =0; i < points.Count; ++i)
		{
			if(points[i].SlotIndex == pveSlot)
				return points[i];
		}
		
		int rnd = UnityEngine.Random.Range(0, points.Count);
		return points[rnd];
	}
	
	/// <summary>
	/// Same fallback rule with a slot given by the caller: an exact SlotIndex match wins, otherwise
	/// a random point of the kind is returned.
	/// </summary>
	public static	SpawnPointData	GetSlotIndexSpawnPointOfKind(this SpawnData data, SytaVia.SpawnPointKind kind, int slotIndex)
	{
		List<SpawnPointData> points = data.GetSpawnPointsOfKind(kind);
		if(points.Count == 0)
			return null;
		
		for(int i =0; i < points.Count; ++i)
		{
			if(points[i].SlotIndex == slotIndex)
				return points[i];
		}
		
		int rnd = UnityEngine.Random.Range(0, points.Count);
		return points[rnd];
	}
	
	/// <summary>
	/// A BuildingPc point matches index directly, while a BuildLibrary point matches index - 128
	/// when index is 128 or more. For index 130, a BuildingPc in slot 130 or a BuildLibrary in slot
	/// 2 matches, whichever comes first in file order. Index 5 can only match BuildingPc slot 5.
	/// </summary>
	public static SpawnPointData	GetBuildingSpawPointByIndex(this SpawnData data, int index)
	{
		if(data == null || data.SpawnPoints == null)
			return null;
		
		for(int i = 0; i < data.SpawnPoints.Count; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			
			if(point.Kind == SytaVia.SpawnPointKind.BuildingPc &&
			   point.SlotIndex == index)
				return point;
			
			int subIndex;
			if(point.Kind == SytaVia.SpawnPointKind.BuildLibrary &&
				GetBuildingSubSpotIndexByRealSpotIndex(index, out subIndex) &&
				point.SlotIndex == subIndex)
				return point;
		}
		
		return null;
	}
	
	/// <summary>
	/// Indexes of 128 and above shift down by 128 (128 gives 0) and return true. Below 128 the
	/// index passes through unchanged and false is returned.
	/// </summary>
	public static bool	GetBuildingSubSpotIndexByRealSpotIndex(int index, out int subIndex)
	{
		subIndex = index;
		if(index < 128)
			return false;
		
		subIndex = index - 128;
		return true;
	}
	
	/// <summary>
	/// The inverse mapping: indexes below 128 gain 128 (2 gives 130) and return true, while 128 and
	/// above come back unchanged with false.
	/// </summary>
	public static bool	GetBuildingRealSpotIndexBySubSpotIndex(int index, out int realIndex)
	{
		realIndex = index;
		if(index >= 128)
			return false;
		
		realIndex = index + 128;
		return true;
	}
	
	public static SpawnPointData	GetTownBattlePointByIndex(this SpawnData data, int index)
	{
		if(data == null || data.SpawnPoints == null)
			return null;
		
		for(int i = 0; i < data.SpawnPoints.Count; ++i)
		{
			SpawnPointData point = data.SpawnPoints[i];
			
			if(point.Kind != SytaVia.SpawnPointKind.Battle)
				continue;
			
			if(point.SlotIndex == index)
				return point;
		}
		
		return null;
	}
	
	/// <summary>
	/// Raises Y by yOffset, which is 0.01 unless given, so a point stored at Y 5 yields 5.01.
	/// </summary>
	public static Vector3	GetPosition(this SpawnPointData point, float yOffset = 0.01f)
	{
		return new Vector3(point.X, point.Y + yOffset, point.Z);
	}

	public static Quaternion GetTownDecoRotation(this SpawnPointData point)
	{
		if (point.TownDeco == null)
		{
			return Quaternion.identity;
		}

		return Quaternion.Euler(point.TownDeco.RotX, point.TownDeco.RotY, point.TownDeco.RotZ);
	}
	
	public static Quaternion GetSkyIsleRotation(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return Quaternion.Euler(skyIsle.RotX, skyIsle.RotY, skyIsle.RotZ);
	}
	
	
	public static bool GetSkyIsleOpen(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return skyIsle.Open;
	}
	
	public static bool GetSkyIsleUseDataRotation(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return skyIsle.UseDataRotation;
	}
	
	public static Vector2 GetSkyIsleCenterRootPos(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return new Vector2(skyIsle.CenterRootX, skyIsle.CenterRootY);
	}

	public static Vector2 GetSkyIsleTouchCollSize(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		// The Vector3 is built with z 0 and the conversion drops z, so the result equals the two
		// stored values.
		return (Vector2)new Vector3(skyIsle.TouchCollSizeX, skyIsle.TouchCollSizeY);
	}
	
	public static Vector2 GetSkyIsleTouchCollPos(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return (Vector2)new Vector3(skyIsle.TouchCollPositionX, skyIsle.TouchCollPositionY);
	}
	
	public static Vector3 GetSkyIsleInfoCenter(this SpawnPointData point)
	{
		SkyIsleData skyIsle = point.SkyIsle;
		return new Vector3(skyIsle.InfoCenterX, skyIsle.InfoCenterY, skyIsle.InfoCenterZ);
	}
	
	public static Quaternion GetSkyIsleDecoRotation(this SpawnPointData point)
	{
		SkyIsleDecoData skyIsleDeco = point.SkyIsleDeco;
		return Quaternion.Euler(skyIsleDeco.RotX, skyIsleDeco.RotY, skyIsleDeco.RotZ);
	}

	// Data의 회전을 대입해서 Quaternion을 만들어낸다.
	public static Quaternion GetDirection(this SpawnPointData point)
	{
		return Quaternion.Euler(0, point.Direction, 0);
	}
	public static Quaternion GetDirectionInverse(this SpawnPointData point)
	{
		// Negating the yaw gives the inverse rotation because only the Y axis is involved.
		return Quaternion.Euler(0, -point.Direction, 0);
	}

	// Data의 스케일을 묶어서 대입
	public static Vector3 GetScale(this SpawnPointData point)
	{
		return new Vector3(point.ScaleX, point.ScaleY, point.ScaleZ);
	}

	/// <summary>
	/// Weighted random pick among SpawnInstances by Rate. With rates [1, 3] the total is 4 and rand
	/// falls in 0..3. A rand of 0 selects the first entry, while 1..3 become 0..2 after subtracting
	/// 1 and select the second, a 1-in-4 versus 3-in-4 split. Entries with Rate 0 are never chosen.
	/// </summary>
	public static string GetRandomSpawnInstanceName(this SpawnEventData spawnEvent)
	{
		if ((spawnEvent.SpawnInstances == null) || (spawnEvent.SpawnInstances.Count == 0))
		{
			return null;
		}

		int total = 0;
		for (int i = 0; i < spawnEvent.SpawnInstances.Count; i++)
		{
			total += spawnEvent.SpawnInstances[i].Rate;
		}

		int rand = UnityEngine.Random.Range(0, total);
		for (int i = 0; i < spawnEvent.SpawnInstances.Count; i++)
		{
			SpawnInstanceData instance = spawnEvent.SpawnInstances[i];
			if (rand < instance.Rate)
			{
				return instance.Name;
			}
			rand -= instance.Rate;
		}

		// Reached when all rates are zero, because no rand value can fall below a zero Rate.
		return null;
	}
}
