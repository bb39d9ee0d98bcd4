/*
 * Moves an enemy's NavMeshAgent according to its controller's state. In the walk state it chases
 * the player's position every frame; in the attack state it turns to face the player. SetState
 * stops or resumes the agent. A damage state pauses the agent, goes idle after 0.1 s and returns
 * to walking after stopTime seconds.
 */
using UnityEngine;

public class EnemyTutMovement : MonoBehaviour
{

	public float movementSpeed;

	[SerializeField]
	private EnemyTutController	enemyControllerRef;
	[SerializeField]
	private NavMeshAgent	navMeshAgentRef;
	private Transform playerRef;

	[SerializeField]
	private int stopTime = 1;

    // Use this for initialization
    void Start()
    {
		if (enemyControllerRef == null) {
			Debug.LogError ("Enemy Controller is NULL");
		}
		if (navMeshAgentRef == null) {
			Debug.LogError ("NavMesh Agent is NULL");
		}
		playerRef = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform> ();
		if (playerRef == null) {
			Debug.LogError ("Player is NULL");
		}
    }

	void Update()
	{
		if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_WALK)
        { //keep following the player if the enemy is walking.
			SetDestination (playerRef.position);
		} 
        else if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_ATTACK)
        { //if the enemy is attacking then look at the player.
			Quaternion rotRef = Quaternion.identity;
			Vector3 dirRef = (playerRef.position - transform.position).normalized; 
			rotRef = Quaternion.LookRotation(dirRef, Vector3.up);
			// A factor of deltaTime × 2 covers about 3% of the remaining angle per frame at 60
			// fps, so the turn eases in.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotRef, Time.deltaTime*2f);
		}
	}

	public void SetDestination(Vector3 _position)
	{
		navMeshAgentRef.SetDestination (_position);
	}

	public void StopAgent()
	{
		navMeshAgentRef.Stop ();
	}

	public void SetState(EEnemyState _state)
	{
		switch(_state)
		{
		case EEnemyState.ENEMY_STATE_IDLE:
			navMeshAgentRef.Stop(); //stop moving
			break;
		case EEnemyState.ENEMY_STATE_WALK:
			navMeshAgentRef.speed = movementSpeed;
			navMeshAgentRef.Resume();
				break;
		case EEnemyState.ENEMY_STATE_ATTACK:
            navMeshAgentRef.Stop(); //stop moving
            break;
		case EEnemyState.ENEMY_STATE_DAMAGE:
			// CancelInvoke with no arguments clears both timers, so a new hit restarts the pause
			// instead of an earlier InvokeDamageDone resuming the walk too soon.
			CancelInvoke();
			navMeshAgentRef.Stop();
			Invoke("InvokeGoIdle",0.1f);
			Invoke("InvokeDamageDone", stopTime);
			break;
		case EEnemyState.ENEMY_STATE_DIE:
			// Clearing the timers stops a pending InvokeDamageDone from setting the walk state
			// after death.
			CancelInvoke();
			navMeshAgentRef.Stop();
			break;
		}
	}

	private void InvokeGoIdle ()
	{
		enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_IDLE;
	}

	private void InvokeDamageDone ()
	{
		enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_WALK;
	}
}
