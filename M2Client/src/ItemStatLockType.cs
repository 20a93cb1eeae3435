/// <summary>
/// Lock state of an item's sub stat, compared as int with ItemSubStatInfo.IsLock.
/// </summary>
public enum ItemStatLockType {
    UNLOCK = 0,
    LOCK = 1,
}
