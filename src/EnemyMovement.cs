using UnityEngine;

/// <summary>
/// Moves Enemy towards Player Position
/// </summary>
public class EnemyMovement : MonoBehaviour 
{
  public float movementSpeed;
  [SerializeField] private EnemyController enemyControllerRef;
  [SerializeField] private NavMeshAgent navMeshAgentRef;
  private Transform playerRef;

  [SerializeField] private int stopTime = 1; // seconds

  void Start()
  {
    if (enemyControllerRef == null)
    {
      Debug.LogError("Enemy Controller is NULL");
    }

    if (navMeshAgentRef == null)
    {
      Debug.LogError("NavMesh Agent is NULL");
    }

    playerRef = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

    if (playerRef == null)
    {
      Debug.LogError("Player is NULL");
    }
  }

  /// <summary>
  /// Player exists, set destination to player location.
  /// </summary>
  void Update()
  {
    // Walking re-targets the player every frame so the path follows a moving player.
    if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_WALK)
    {
      SetDestination(playerRef.position);
    }
    else if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_ATTACK)
    {
      // Adjust rotation when Attacking!
      
      // Adjust before Attack Animation was done
      Quaternion rotation = Quaternion.identity;
      
      // Get direction of Player to Zombie
      Vector3 playerDirection = (playerRef.position - transform.position).normalized;
      rotation = Quaternion.LookRotation(playerDirection, Vector3.up);
      
      // Set Zombie rotation to face player!
      transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
    }
  }

  /// <summary>
  /// Set the NavMeshAgent Destination to _position
  /// </summary>
  /// <param name="_position">_position.</param>
  public void SetDestination(Vector3 _position)
  {
    navMeshAgentRef.SetDestination(_position);
  }

  /// <summary>
  /// Stops the NavMeshAgent Movement.
  /// </summary>
  public void StopAgent()
  {
    navMeshAgentRef.Stop();
  }

  /// <summary>
  /// Sets the movement state.
  /// </summary>
  public void SetState(EEnemyState _state)
  {
    switch(_state)
    {
      case EEnemyState.ENEMY_STATE_IDLE:
        navMeshAgentRef.Stop();
        break;
      case EEnemyState.ENEMY_STATE_WALK:
        // Resets the speed when walking starts; the agent's own defaults apply before this state
        // is set. Resume undoes the Stop of an earlier idle, attack or damage state.
        navMeshAgentRef.speed = movementSpeed;
        navMeshAgentRef.Resume();
        break;
      case EEnemyState.ENEMY_STATE_ATTACK:
        navMeshAgentRef.Stop();
        break;
      case EEnemyState.ENEMY_STATE_DAMAGE:
        // Cancels pending calls so a new hit restarts the stun timer instead of ending it early.
        CancelInvoke();
        navMeshAgentRef.Stop();
        // Shows the idle pose briefly, then after stopTime seconds returns to walking.
        Invoke("InvokeGoIdle", 0.1f);
        Invoke("InvokeDamageDone", stopTime);
        break;
      case EEnemyState.ENEMY_STATE_DIE:
        // Drops pending idle and walk calls so a dying enemy does not stand up again.
        CancelInvoke();
        navMeshAgentRef.Stop();
        break;
    }
  }

  private void InvokeGoIdle()
  {
    enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_IDLE;
  }

  private void InvokeDamageDone()
  {
    enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_WALK;
  }
}
