namespace ExifLibrary
{
	/// <summary>
	/// West is declared first but has the larger value, 87 against 69.
	/// </summary>
	public enum GPSLongitudeRef : byte
	{
		// West Longitude
		West = 87,
		// East longitude
		East = 69
	}
}
