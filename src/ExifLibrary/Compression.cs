namespace ExifLibrary
{
	/// <summary>
	/// Only 1 and 6 are named; other ushort values cast in without a name.
	/// </summary>
	public enum Compression : ushort
	{
		// Uncompressed
		Uncompressed = 1,
		// JPEG compression
		JPEGCompression = 6
	}
}
