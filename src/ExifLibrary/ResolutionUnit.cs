/*
 * Resolution units stored as ushort: Inches is 2, so Centimeters follows as 3.
 */
namespace ExifLibrary
{
	public enum ResolutionUnit : ushort
	{
		// Inch
		Inches = 2,
		// centimeter
		Centimeters
	}
}
