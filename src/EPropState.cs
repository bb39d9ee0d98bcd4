/// <summary>
/// Prop states: PROP_STATE_IDLE is 0 and PROP_STATE_DIE is 1.
/// </summary>
public enum EPropState
{
	PROP_STATE_IDLE,
	PROP_STATE_DIE
}
