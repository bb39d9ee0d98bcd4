/// <summary>
/// Three animator states, implicitly numbered DEFAULT_STATE 0, SHOW_STATE 1, HIDE_STATE 2.
/// </summary>
public enum EAnimator
{
	DEFAULT_STATE,
	SHOW_STATE,
	HIDE_STATE
}
