/// <summary>
/// Thirteen input contexts, implicitly numbered from zero in declaration order.
/// </summary>
public enum InputType
{
    PC,
    SEARCH_PC,
    GUILD,
    GUILD_INTRODUCE,
    GUILD_NOTICE,
    MAIL,
    CHAT,
    BOAST,
    CHATCHANNEL,
    EMOTION_GREETING,
    EMOTION_WELCOME,
    EVALUATION_NPC,
    PHONE_NUMBER_EVENT,
}
