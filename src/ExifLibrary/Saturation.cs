namespace ExifLibrary
{
	/// <summary>
	/// Numbered by declaration order: Normal 0, Low 1, High 2.
	/// </summary>
	public enum Saturation : ushort
	{
		// Normal
		Normal,
		// Low saturation
		Low,
		// High saturation
		High
	}
}
