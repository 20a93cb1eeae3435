using UnityEngine;

/// <summary>
/// 충돌체에 연결된 스킬 이펙트 캐릭터 정보
/// </summary>
public class CharacterNodeInfo : MonoBehaviour
{
	#region Field
	/// <summary>
	/// Set by M2CharacterInfo.Init on each collider so a hit collider can be traced back to its
	/// combat character.
	/// </summary>
	public ISkillFxCharacter SkillFxCharacter;
	#endregion
}
