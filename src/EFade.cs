/// <summary>
/// Two fade commands, with FADE_START as 0 and FADE_STOP as 1.
/// </summary>
public enum EFade
{
	FADE_START,
	FADE_STOP
}
