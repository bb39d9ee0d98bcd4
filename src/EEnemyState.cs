/// <summary>
/// Five enemy states, implicitly numbered from 0 (idle) through 4 (die).
/// </summary>
public enum EEnemyState
{
	ENEMY_STATE_IDLE,
	ENEMY_STATE_WALK,
	ENEMY_STATE_ATTACK,
	ENEMY_STATE_DAMAGE,
	ENEMY_STATE_DIE
}
