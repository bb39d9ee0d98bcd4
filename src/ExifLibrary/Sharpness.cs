namespace ExifLibrary
{
	/// <summary>
	/// The same names and numbers as Contrast: Normal 0, Soft 1, Hard 2.
	/// </summary>
	public enum Sharpness : ushort
	{
		// Normal
		Normal,
		// Soft
		Soft,
		// Hard
		Hard
	}
}
