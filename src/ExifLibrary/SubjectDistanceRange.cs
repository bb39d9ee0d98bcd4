namespace ExifLibrary
{
	/// <summary>
	/// Unknown is 0, so an unset field reads as Unknown.
	/// </summary>
	public enum SubjectDistanceRange : ushort
	{
		// unknown
		Unknown,
		// Macro
		Macro,
		// Close view
		CloseView,
		// Distant view
		DistantView
	}
}
