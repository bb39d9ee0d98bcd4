namespace ExifLibrary
{
	/// <summary>
	/// Byte-backed with a single member valued 1; the default of 0 has no name.
	/// </summary>
	public enum SceneType : byte
	{
		// A directly photographed image
		DirectlyPhotographedImage = 1
	}
}
