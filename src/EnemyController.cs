using UnityEngine;

/// <summary>
/// Controls enemy Animations
/// </summary>
public class EnemyController : MonoBehaviour 
{
  [SerializeField] private Animator animatorRef;
  [SerializeField] private EnemyMovement enemyMovementRef;

  private EEnemyState _currEnemyAnimatorState;
  /// <summary>
  /// Order must match EEnemyState values, because the setter indexes this array by the state cast
  /// to int.
  /// </summary>
  private string[] animatorState = 
  {
    "isIdle", // EEnemyState.ENEMY_STATE_IDLE, 
    "isWalk", // EEnemyState.ENEMY_STATE_WALK,
    "isAttack", // EEnemyState.ENEMY_STATE_ATTACK,
    "isDamage", // EEnemyState.ENEMY_STATE_DAMAGE,
    "isDie" // EEnemyState.ENEMY_STATE_DIE
  };

  /// <summary>
  /// Remembers the last damage variant so two hits in a row never play the same one.
  /// </summary>
  private int prevRandDamage;


  void Awake()
  {
    if (animatorRef == null)
    {
      Debug.LogError("Enemy Animator is NULL");
    }

    if (enemyMovementRef == null)
    {
      Debug.LogError("Enemy Movement is NULL");
    }

    // Goes through the setter so the animator bools and the NavMeshAgent speed start in the walk
    // state.
    EnemyState = EEnemyState.ENEMY_STATE_WALK;
  }


  /// <summary>
  /// Gets or sets the state of the enemy.
  /// </summary>
  /// <value>The state of the Enemy animator.</value>
  public EEnemyState EnemyState
  {
    get 
    { 
      return _currEnemyAnimatorState;
    } 
    set 
    {
      _currEnemyAnimatorState = value;
      
      // Exactly one animator bool is true after this loop; every other state bool is cleared.
      for (int i = 0; i < animatorState.Length; i++)
      {
        if (i == (int)_currEnemyAnimatorState)
        {
          if (i == (int)EEnemyState.ENEMY_STATE_DAMAGE)
          {
            // Select Random Damage Animation
            int currRandDamage = Random.Range(0, 2);
            // Range(0, 2) yields only 0 or 1, so this loop always ends and the variants alternate
            // between 0 and 1.
            while (prevRandDamage == currRandDamage)
            {
              currRandDamage = Random.Range(0, 2);
            }

            animatorRef.SetInteger("randDamage", currRandDamage);
            prevRandDamage = currRandDamage;
          }
          
          if (i == (int)EEnemyState.ENEMY_STATE_DIE)
          {
            // Select Random Die Animation
            animatorRef.SetInteger("randDie", Random.Range(0, 2));
          }

          // Set Animatior State
          animatorRef.SetBool(animatorState[i], true);
          // Every state change also drives EnemyMovement, which may itself set a new state through
          // a delayed Invoke.
          enemyMovementRef.SetState(_currEnemyAnimatorState); // Set Movement State Too!
        }
        else
        {
          animatorRef.SetBool(animatorState[i], false);
        }
      }
    }
  }

  /// <summary>
  /// Gets the enemy animator state info.
  /// </summary>
  public AnimatorStateInfo EnemyAnimatorStateInfo
  {
    get 
    { 
      return animatorRef.GetCurrentAnimatorStateInfo(0);
    } 
  }

  /// <summary>
  /// Gets the enemy animator transition info.
  /// </summary>
  public AnimatorTransitionInfo EnemyAnimatorTransitionInfo
  {
    get 
    { 
      return animatorRef.GetAnimatorTransitionInfo(0);
    } 
  }
}
