namespace ExifLibrary
{
	/// <summary>
	/// Values are explicit and listed out of numeric order; casts follow the numbers.
	/// </summary>
	public enum GPSDirectionRef : byte
	{
		// True direction
		TrueDirection = 84,
		// Magnetic direction
		MagneticDirection = 77
	}
}
