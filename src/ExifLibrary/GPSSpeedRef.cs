namespace ExifLibrary
{
	/// <summary>
	/// The same byte values as GPSDistanceRef, but converting between the two still needs an
	/// explicit cast.
	/// </summary>
	public enum GPSSpeedRef : byte
	{
		// kilometers per hour
		KilometersPerHour = 75,
		// miles per hour
		MilesPerHour = 77,
		// knots
		Knots = 78
	}
}
