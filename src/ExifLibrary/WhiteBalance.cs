namespace ExifLibrary
{
	/// <summary>
	/// Auto is 0 and Manual 1, so an unset field reads as Auto.
	/// </summary>
	public enum WhiteBalance : ushort
	{
		// Auto white balance
		Auto,
		// Manual white balance
		Manual
	}
}
