namespace ExifLibrary
{
	/// <summary>
	/// Values follow declaration order, from None at 0 to HighGainDown at 4.
	/// </summary>
	public enum GainControl : ushort
	{
		// None
		None,
		// Low gain up
		LowGainUp,
		// High gain up
		HighGainUp,
		// Low gain down
		LowGainDown,
		// High gain down
		HighGainDown
	}
}
