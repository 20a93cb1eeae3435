using System;
using System.Collections.Generic;

/// <summary>
/// SpawnInstanceData를 직렬화하기 위해 파생 클래스로 복사해서 보관하는 클래스.
/// </summary>
[Serializable]
public class SerializableSpawnInstanceData : SpawnInstanceData
{
	#region CONSTRUCT
	public SerializableSpawnInstanceData()
	{
	}
	#endregion // CONSTRUCT
	
	#region PUBLIC_METHODS
	/// <summary>
	/// 베이스 클래스 리스트를 파생 클래스 리스트로 바꾸어서 넘겨준다.
	/// </summary>
	public static List<SerializableSpawnInstanceData> ConvertListFromBase(List<SpawnInstanceData> list)
	{
		// A null list returns null rather than an empty list, so callers must check for null.
		if(null == list) return null;
		return list.ConvertAll(CloneAsDerived);
	}
	
	/// <summary>
	/// 파생 클래스 리스트를 베이스 클래스 리스트로 바꾸어서 넘겨준다.
	/// </summary>
	public static List<SpawnInstanceData> ConvertListToBase(List<SerializableSpawnInstanceData> derivedList)
	{
		if(null == derivedList) return null;
		return derivedList.ConvertAll(CloneAsBase);
	}
	#endregion // PUBLIC_METHODS
	
	#region PRVATE_METHODS
	/// <summary>
	/// 베이스 클래스 데이터를 파생 클래스로 복사함.
	/// </summary>
	private static SerializableSpawnInstanceData CloneAsDerived(SpawnInstanceData data)
	{
		// A new object is built for each entry, so changes to the result never reach the source
		// list.
		SerializableSpawnInstanceData derived = new SerializableSpawnInstanceData();
		
		derived.Name = data.Name;
		derived.Rate = data.Rate;
		
		return derived;
	}
	
	private static SpawnInstanceData CloneAsBase(SerializableSpawnInstanceData derived)
	{
		SpawnInstanceData data = new SpawnInstanceData();
		
		data.Name = derived.Name;
		data.Rate = derived.Rate;
		
		return data;
	}
	#endregion // PRVATE_METHODS
}
