/*
 * Rebinds a part's SkinnedMeshRenderer to a skeleton by looking up its root bone and each bone
 * name in a name-to-Transform map. Names not found leave null.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

//! M2Player의 파츠를 표현하는 클래스
public class CharacterPartData : MonoBehaviour
{
	public PartBoneData BoneData;

	public void Retargeting(Dictionary<string, Transform> boneMap)
	{
		SkinnedMeshRenderer smRenderer = GetComponent<SkinnedMeshRenderer>();

		Transform rootBone = null;
		boneMap.TryGetValue(BoneData.RootBoneName, out rootBone);
		smRenderer.rootBone = rootBone;

		// Order follows BoneNames so indices match the mesh's bone weights.
		Transform[] bones = new Transform[BoneData.BoneNames.Length];
		for ( int index = 0; index < BoneData.BoneNames.Length; ++index )
		{
			boneMap.TryGetValue(BoneData.BoneNames[index], out bones[index]);
		}
		smRenderer.bones = bones;
	}
}
