namespace ExifLibrary
{
	/// <summary>
	/// Auto is 0, Manual 1, AutoBracket 2; reordering members changes these numbers.
	/// </summary>
	public enum ExposureMode : ushort
	{
		// Auto
		Auto,
		// Manual
		Manual,
		// Auto bracket
		AutoBracket
	}
}
