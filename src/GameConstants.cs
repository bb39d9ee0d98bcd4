/// <summary>
/// Compile-time constants; the ZONE_ values 0 to 3 give four distinct zone indices, while
/// STICK_WALK shares 0 with ZONE_FIRE.
/// </summary>
public struct GameConstants
{
	public const int playableScenes = 6;

	public const int magicNumber = 100;

	public const float animDuration = 0.15f;

	public const float experience = 10f;

	public const int STICK_WALK = 0;

	public const int ZONE_FIRE = 0;

	public const int ZONE_AIM = 1;

	public const int ZONE_PAUSE = 2;

	public const int ZONE_SKIP = 3;
}
