namespace SytaVia
{
	/// <summary>
	/// Rates in thousandths (see StatValueType.PERMILLAGE): DEFAULT is the whole, 100 percent, so
	/// x * (DEFAULT + bonus) / DEFAULT adds bonus thousandths to x.
	/// </summary>
	public static class PermilleRate
	{
		public const int DEFAULT = 1000;
	}
}
