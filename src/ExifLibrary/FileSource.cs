namespace ExifLibrary
{
	/// <summary>
	/// Byte-backed with one member; other byte values can be cast in but have no name.
	/// </summary>
	public enum FileSource : byte
	{
		// Digital Still Camera (DSC)
		DSC = 3
	}
}
