namespace ExifLibrary
{
	/// <summary>
	/// Zero is not a member, so a default field names no unit.
	/// </summary>
	public enum GPSDistanceRef : byte
	{
		// Kilometers
		Kilometers = 75,
		// Miles
		Miles = 77,
		// Knots
		Knots = 78
	}
}
