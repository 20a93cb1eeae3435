/*
 * Keeps one LightmapData array for the scene, with base lightmaps at the front and per-object sets
 * appended after them. The first texture of each appended set is mapped to the set's start index.
 * Every change builds a new array and assigns it to LightmapSettings.lightmaps, and Clear resets
 * all of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightmapManager : MonoBehaviour {
	public static LightmapData[] Lightmaps {
		get { return mLightmaps; }
	}

	void Awake() {
	}

	public static void Clear() {
		mNumBaseLightmaps = 0;
		mLightmaps	= new LightmapData[0];
		mLightmapIndices.Clear();
	}

	public static void SetBaseLightmaps(Texture2D[] lightmapTextures) {
		if( lightmapTextures == null || lightmapTextures.Length==0 ) {
			return;
		}

		// Example: with 2 base and 3 appended entries, a new base of 4 builds 7 entries, copies
		// the 3 appended ones to start at 4 and shifts every stored index by +2.
		int restLightmaps = mLightmaps.Length - mNumBaseLightmaps;
		int newBaseLightmaps = lightmapTextures.Length;
		LightmapData[] newLightmaps = new LightmapData[ newBaseLightmaps + restLightmaps ];
		for( int index=0; index < newBaseLightmaps; index++ ) {
			newLightmaps[index] = new LightmapData();
			newLightmaps[index].lightmapColor = lightmapTextures[index];
		}
		System.Array.Copy(mLightmaps, mNumBaseLightmaps, newLightmaps, newBaseLightmaps, restLightmaps);
		int shift = newBaseLightmaps - mNumBaseLightmaps;
		foreach( Texture2D key in new List<Texture2D>(mLightmapIndices.Keys) ) {
			mLightmapIndices[key] += shift;
		}
		mNumBaseLightmaps = newBaseLightmaps;
		mLightmaps = newLightmaps;
		LightmapSettings.lightmaps = mLightmaps;
	}
	
	public static int QueryObjectLightmapIndex(Texture2D[] lightmapTextures) {
		if( lightmapTextures == null || lightmapTextures.Length==0 || lightmapTextures[0]==null ) {
			return -1;	// error
		}
		int index;
		// A set is found by its first texture only, so repeating a query returns the stored index
		// without appending again.
		if( mLightmapIndices.TryGetValue(lightmapTextures[0], out index) ) {
			return index;
		}

		LightmapData[] newLightmaps = new LightmapData[ mLightmaps.Length + lightmapTextures.Length ];
		for( int i = 0; i < mLightmaps.Length; i++ ) {
			newLightmaps[i] = mLightmaps[i];
		}

		index = mLightmaps.Length;
		for( int i = 0; i < lightmapTextures.Length; i++ ) {
			int idx = index + i;
			newLightmaps[idx] = new LightmapData();
			newLightmaps[idx].lightmapColor = lightmapTextures[i];
		}

		// Indices stored here follow the shift SetBaseLightmaps applies when the base count
		// changes.
		mLightmapIndices[lightmapTextures[0]] = index;

		mLightmaps = newLightmaps;
		LightmapSettings.lightmaps = mLightmaps;

		return index;
	}

	private static int	mNumBaseLightmaps		= 0;
	private static LightmapData[]	mLightmaps			= new LightmapData[0];
	private static Dictionary<Texture2D, int>	mLightmapIndices	= new Dictionary<Texture2D, int>();
}
