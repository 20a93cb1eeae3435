namespace SytaVia
{
	/// <summary>
	/// MT19937 pseudo-random generator, a longer-period companion of LinearRandom with the same
	/// calls. The same seed gives the same sequence. The serializers carry no state for it: a
	/// generator read from a packet is a freshly seeded one.
	/// </summary>
	public class MersenneTwister
	{
		private const int N = 624;
		private const int M = 397;
		private readonly uint[] mState = new uint[N];
		private int mIndex;

		public MersenneTwister() : this(System.Environment.TickCount) { }

		public MersenneTwister(int seed)
		{
			SetSeed(seed);
		}

		public void SetSeed(int seed)
		{
			mState[0] = (uint)seed;
			for (int i = 1; i < N; ++i)
				mState[i] = 1812433253u * (mState[i - 1] ^ (mState[i - 1] >> 30)) + (uint)i;
			mIndex = N;
		}

		/// <summary>
		/// Returns a value in 0..2^31-1.
		/// </summary>
		public int Next()
		{
			if (mIndex >= N)
			{
				for (int i = 0; i < N; ++i)
				{
					uint y = (mState[i] & 0x80000000u) | (mState[(i + 1) % N] & 0x7fffffffu);
					mState[i] = mState[(i + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
				}
				mIndex = 0;
			}
			uint z = mState[mIndex++];
			z ^= z >> 11;
			z ^= (z << 7) & 0x9d2c5680u;
			z ^= (z << 15) & 0xefc60000u;
			z ^= z >> 18;
			return (int)(z >> 1);
		}

		/// <summary>
		/// Returns a value in [minValue, maxValue), or minValue without drawing when the range is
		/// empty, as LinearRandom.Next(int, int) does.
		/// </summary>
		public int Next(int minValue, int maxValue)
		{
			int range = maxValue - minValue;
			if (range <= 0)
				return minValue;
			return (Next() % range) + minValue;
		}
	}
}
