/// <summary>
/// Two sound channels: SOUND_MUSIC is 0 and SOUND_SFX is 1.
/// </summary>
public enum ESprite
{
	SOUND_MUSIC,
	SOUND_SFX
}
