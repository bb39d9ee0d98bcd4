namespace ExifLibrary
{
	/// <summary>
	/// Standard is 0 through NightScene at 3; inserting a member shifts later values.
	/// </summary>
	public enum SceneCaptureType : ushort
	{
		// Standard
		Standard,
		// Landscape
		Landscape,
		// Portrait
		Portrait,
		// Night scene
		NightScene
	}
}
