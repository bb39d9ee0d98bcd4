namespace ExifLibrary
{
	/// <summary>
	/// AboveSeaLevel is 0, so a default-initialized field reads as above sea level.
	/// </summary>
	public enum GPSAltitudeRef : byte
	{
		// Above sea level
		AboveSeaLevel,
		// Below sea level
		BelowSeaLevel
	}
}
