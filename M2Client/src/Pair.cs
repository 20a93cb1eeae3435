/// <summary>
/// Two values kept together; both stay settable, so a pair can be filled in after it is made.
/// </summary>
[System.Serializable]
public class Pair<T1, T2>
{
    public T1 First;
    public T2 Second;

    public Pair()
    {
    }

    public Pair(T1 first, T2 second)
    {
        First = first;
        Second = second;
    }
}
