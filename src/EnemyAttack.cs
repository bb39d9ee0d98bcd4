/*
 * Sets an enemy's attack damage once in Awake from the level base's enemy level, doubled when the
 * root is tagged EnemyBoss. It then switches the enemy between walking and attacking as the player
 * enters or leaves this trigger. EnemyEventObserver reads attackDamage when it applies the hit.
 */
using UnityEngine;

/// <summary>
/// Raises Attack event if trigger player has entered
/// </summary>
public class EnemyAttack : MonoBehaviour 
{
  [SerializeField] private EnemyController enemyControllerRef;
  private GameController gameControllerRef;

  public int attackDamage;

  void Awake()
  {
    if (enemyControllerRef == null)
    {
      Debug.LogError("Enemy Controller is NULL");
    } 

    gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

    if (gameControllerRef == null)
    {
      Debug.LogError("Game Controller is NULL");
    }

    if (transform.root.tag.Equals("EnemyBoss"))
    {
      // At enemy level 1, sqrt(π) is about 1.77; times 4 gives 7.09, truncated to 7, while a
      // minion gets 3.54, truncated to 3.
      attackDamage = (int)(Mathf.Sqrt (gameControllerRef.levelBase.enemyLevel * Mathf.PI) * 2 * 2);
    }
    else
    {
      attackDamage = (int)(Mathf.Sqrt (gameControllerRef.levelBase.enemyLevel * Mathf.PI) * 2);
    }
  }

  void OnTriggerEnter(Collider _collider)
  {
    if (_collider.tag.Equals("Player"))
    {
      // Only a walking enemy starts attacking, so idle, damaged or dying enemies keep their state.
      if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_WALK)
      {
        enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_ATTACK;
      }
    }
  }

  void OnTriggerExit(Collider _collider)
  {
    if (_collider.tag.Equals("Player"))
    {
      if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_ATTACK)
      {
        enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_WALK;
      }
    }
  }
}
