namespace ExifLibrary
{
	/// <summary>
	/// Values 50 and 51 are explicit; a default of 0 names neither mode.
	/// </summary>
	public enum GPSMeasureMode : byte
	{
		// Two-dimensional measurement
		TwoDimensional = 50,
		// Three-dimensional measurement
		ThreeDimensional = 51
	}
}
