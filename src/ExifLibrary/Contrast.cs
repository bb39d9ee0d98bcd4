namespace ExifLibrary
{
	/// <summary>
	/// Values are implicit from zero: Normal is 0, Soft 1, Hard 2.
	/// </summary>
	public enum Contrast : ushort
	{
		// Normal
		Normal,
		// Soft
		Soft,
		// Hard
		Hard
	}
}
