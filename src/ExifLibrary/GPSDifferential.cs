namespace ExifLibrary
{
	/// <summary>
	/// Without correction is 0 and applied is 1; reordering swaps their meaning.
	/// </summary>
	public enum GPSDifferential : ushort
	{
		// Measurement without differential correction
		MeasurementWithoutDifferentialCorrection,
		// Differential correction applied
		DifferentialCorrectionApplied
	}
}
