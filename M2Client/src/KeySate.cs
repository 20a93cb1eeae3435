/// <summary>
/// Key states NONE through PRESS, implicitly numbered zero to three.
/// </summary>
public enum KeySate
{
    NONE, DOWN, UP, PRESS,
}
