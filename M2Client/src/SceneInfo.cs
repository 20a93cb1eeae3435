/*
 * Registers each awake scene root in a shared static list so that static helpers can act on all
 * loaded scenes at once. In Awake each root removes quality-tagged objects below the current
 * graphics setting and hides its faction-tagged objects. SetFaction later shows only those that
 * match a faction, GetInteractionObjectList gathers interaction objects from every root, and
 * OnDestroy undoes the registration.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneInfo : MonoBehaviour
{
	static SceneInfo mInstance;
	public static SceneInfo	Instance { get { return mInstance; } }
	
	[HideInInspector] public bool	Optimized	= false;
	
	
	void	Awake()
	{
		// The most recently awakened root becomes Instance. OnDestroy clears it only while it
		// still points here, so destroying an older root leaves a newer one in place.
		mInstance	= this;
		mActiveSceneList.Add(this);
		
		GraphicQuality quality	= OptionData.Instance.GraphicQuality;
		
		if(QualityTagList != null)
		for(int i = QualityTagList.Count - 1; i >= 0; --i)
		{
			QualityTag tag = QualityTagList[i];
			// The enum comparison keeps only tags whose Type is at or above the current quality.
			if(tag != null && tag.Type < quality)
			{
				Destroy(tag.gameObject);
				QualityTagList.RemoveAt(i);
			}
		}
		
		
		if(FactionTagList != null)
		for(int i = 0; i < FactionTagList.Count; ++i)
		{
			FactionTagList[i].gameObject.SetActive(false);
		}
	}
	
	void	OnDestroy()
	{
		if(mInstance == this)
		{
			mInstance = null;
		}
		mActiveSceneList.Remove(this);
	}
	
	
	public List<QualityTag>	QualityTagList;
	public List<FactionTag>	FactionTagList;
	public static void	SetFaction(SytaVia.Faction faction)
	{
		for(int j = mActiveSceneList.Count - 1; j >= 0; --j)
		{
			SceneInfo sceneInfo	= mActiveSceneList[j];
			
			// A destroyed scene object compares equal to null in Unity, so stale entries are
			// pruned here.
			if(sceneInfo == null)
			{
				mActiveSceneList.RemoveAt(j);
				continue;
			}
			
			if(sceneInfo.FactionTagList == null)
				continue;
			
			for(int i = 0; i < sceneInfo.FactionTagList.Count; ++i)
			{
				FactionTag factionTag	= sceneInfo.FactionTagList[i];
				factionTag.gameObject.SetActive(factionTag.Faction == faction);
			}
		}
	}
	
	public List<InteractionObject>	InteractionObjectList;
	public static List<InteractionObject>	GetInteractionObjectList()
	{
		List<InteractionObject>	list	= new List<InteractionObject>();
		
		for(int j = mActiveSceneList.Count - 1; j >= 0; --j)
		{
			SceneInfo sceneInfo	= mActiveSceneList[j];
			
			if(sceneInfo == null)
			{
				mActiveSceneList.RemoveAt(j);
				continue;
			}
			
			if(sceneInfo.InteractionObjectList == null)
				continue;
			if(sceneInfo.InteractionObjectList.Count == 0)
				continue;
			
			list.AddRange(sceneInfo.InteractionObjectList);
		}
		
		return list;
	}
	
	
	private static List<SceneInfo>	mActiveSceneList	= new List<SceneInfo>();
}
