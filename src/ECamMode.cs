/// <summary>
/// Camera modes implicitly numbered 0 to 2: gameplay, look-around, then cinematic.
/// </summary>
public enum ECamMode
{
	CAMERA_MODE_GAMEPLAY,
	CAMERA_MODE_LOOKAROUND,
	CAMERA_MODE_CINEMATIC
}
