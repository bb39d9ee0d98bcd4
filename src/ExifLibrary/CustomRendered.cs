namespace ExifLibrary
{
	/// <summary>
	/// NormalProcess is 0, so it is also the default of an unset field.
	/// </summary>
	public enum CustomRendered : ushort
	{
		// Normal process
		NormalProcess,
		// Custom process
		CustomProcess
	}
}
