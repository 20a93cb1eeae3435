/*
 * Three equality comparers, for System.DayOfWeek, ContentUnlockType and ContentsLock; each treats
 * two values as equal under == and hashes a value as its integer cast. For DayOfWeek that hash
 * runs from 0 for Sunday to 6 for Saturday.
 */
using SytaVia;

public struct DayOfWeekComparer : System.Collections.Generic.IEqualityComparer<System.DayOfWeek>
{
	public bool Equals(System.DayOfWeek x, System.DayOfWeek y)
	{
		return x == y;
	}

	public int GetHashCode(System.DayOfWeek obj)
	{
		return (int)obj;
	}
}

public struct CONTENT_UNLOCK_TYPEComparer : System.Collections.Generic.IEqualityComparer<ContentUnlockType>
{
	public bool Equals(ContentUnlockType x, ContentUnlockType y)
	{
		return x == y;
	}

	public int GetHashCode(ContentUnlockType obj)
	{
		return (int)obj;
	}
}

public struct ContentsLockComparer : System.Collections.Generic.IEqualityComparer<ContentsLock>
{
	public bool Equals(ContentsLock x, ContentsLock y)
	{
		return x == y;
	}

	public int GetHashCode(ContentsLock obj)
	{
		return (int)obj;
	}
}
