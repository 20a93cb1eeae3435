using UnityEngine.AI;

/// <summary>
/// 네비메쉬 도움 값
/// DefaultAreaMask: the mask of the walkable area ("Walkable"), the area characters move on.
/// </summary>
public static class GNavMesh
{
	static int mDefaultAreaMask = 0;

	public static int DefaultAreaMask
	{
		get
		{
			if (mDefaultAreaMask == 0)
			{
				int area = NavMesh.GetAreaFromName("Walkable");
				mDefaultAreaMask = area >= 0 ? (1 << area) : NavMesh.AllAreas;
			}
			return mDefaultAreaMask;
		}
	}
}
