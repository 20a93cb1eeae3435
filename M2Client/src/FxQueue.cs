/// <summary>
/// Fx 개수 제한용 Queue (boss upper/skill area)
/// </summary>
public class FxQueue
{
	Fx.Tag[] mFxTags;
	int mCurIndex;

	public FxQueue(int size)
	{
		SetSize(size);
	}

	public void SetSize(int size)
	{
		// Sizes below one are raised to one so the ring index modulo never divides by zero.
		if (size < 1)
			size = 1;

		// Resizing to the same length keeps the tracked Fx and the index.
		if (mFxTags != null && mFxTags.Length == size)
			return;

		mFxTags = new Fx.Tag[size];
		mCurIndex = 0;
	}

	public void Clear()
	{
		for (int i = 0; i < mFxTags.Length; ++i)
		{
			mFxTags[i] = null;
		}
	}

	public void Pop()
	{
	}

	public void Push(Fx fx)
	{
		// 일시정지 중일 때 추가되면 Stop이 호출되지 않을 경우가 있어 강제 종료 시킴
		if (fx == null || fx.TrackTag == null)
			return;

		// The slot about to be overwritten holds the oldest Fx, which is stopped at once to keep
		// the count capped.
		Fx.Tag latestFx = mFxTags[mCurIndex];
		if (latestFx != null && latestFx.Spawned)
		{
			Fx latestFxObject = latestFx.Fx.Get<Fx>();
			if (latestFxObject != null)
			{
				Fx.StopImmediately(ref latestFxObject);
			}
		}

		mFxTags[mCurIndex] = fx.TrackTag;
		// The index wraps around, e.g. size 3 cycles 0, 1, 2, 0.
		mCurIndex = (mCurIndex + 1) % mFxTags.Length;
	}
}
