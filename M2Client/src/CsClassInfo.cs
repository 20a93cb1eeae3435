/// <summary>
/// Class info names; eRole lists the class roles in the order of GM2Enum.CLASS_ROLE_SPRITE_NAMES,
/// and MAX is their count.
/// </summary>
public class CsClassInfo
{
    public enum eRole
    {
        TANKER,
        DEALER,
        HEALER,
        SUPPORT,
        MAX,
    }
}
