/*
 * Photometric interpretation codes stored as ushort, with RGB at 2 and YCbCr at 6.
 */
namespace ExifLibrary
{
	public enum PhotometricInterpretation : ushort
	{
		// RGB
		RGB = 2,
		// YCbCr
		YCbCr = 6
	}
}
