/// <summary>
/// Declares paired SetPool and FreePool methods.
/// </summary>
public interface IUseUIPool
{
    void SetPool();
    void FreePool();
}
