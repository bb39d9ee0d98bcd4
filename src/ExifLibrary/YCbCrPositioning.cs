/*
 * YCbCr positioning codes: Centered is 1, so CoSited implicitly becomes 2.
 */
namespace ExifLibrary
{
	public enum YCbCrPositioning : ushort
	{
		// Centered
		Centered = 1,
		// Co-sited
		CoSited
	}
}
