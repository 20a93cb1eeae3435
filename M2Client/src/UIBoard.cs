/// <summary>
/// The board menu; its END marker bounds the number of package icons (SDKBinder.GetMaxPackageIconCount).
/// </summary>
public class UIBoard
{
    public enum BoardMenuType
    {
        END,
    }
}
