/// <summary>
/// Layer masks the options cull from the world camera at low quality: the second character layer
/// (_3DCharacter2, the characters drawn besides the main ones) and the near town decoration
/// layer (_3DTownDeco; its mid and far layers have their own cull distances).
/// </summary>
public static class Define
{
	public const int COMBAT_CHARACTER_LAYER_MASK = (int)SceneLayerMask._3DCharacter2;
	public const int TOWN_DECO_LAYER_MASK = (int)SceneLayerMask._3DTownDeco;
}
