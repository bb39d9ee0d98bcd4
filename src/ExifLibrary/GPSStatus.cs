namespace ExifLibrary
{
	/// <summary>
	/// Byte values 65 and 86 are fixed; no member is 0.
	/// </summary>
	public enum GPSStatus : byte
	{
		// Measurement is in progress
		MeasurementInProgress = 65,
		// Measurement is Interoperability
		MeasurementInteroperability = 86
	}
}
