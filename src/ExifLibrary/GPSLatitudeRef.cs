namespace ExifLibrary
{
	/// <summary>
	/// No member is 0, so a default-initialized field names neither hemisphere.
	/// </summary>
	public enum GPSLatitudeRef : byte
	{
		// North latitude
		North = 78,
		// South latitude
		South = 83
	}
}
