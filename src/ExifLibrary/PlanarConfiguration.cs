namespace ExifLibrary
{
	/// <summary>
	/// PlanarFormat takes the next value after ChunkyFormat, so it is 2.
	/// </summary>
	public enum PlanarConfiguration : ushort
	{
		// Chunky format
		ChunkyFormat = 1,
		// Planar format
		PlanarFormat
	}
}
