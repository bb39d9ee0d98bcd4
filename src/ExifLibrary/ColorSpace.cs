/*
 * Color space codes stored as ushort; Uncalibrated uses 65535, the ushort maximum.
 */
namespace ExifLibrary
{
	public enum ColorSpace : ushort
	{
		// sRGB
		sRGB = 1,
		// Uncalibrated
		Uncalibrated = 65535
	}
}
