/*
 * Applies the enemy's attack damage to the player's health when OnAttackDone is called, using the
 * PlayerHealth found on the Player-tagged object in Start.
 */
using UnityEngine;

/// <summary>
/// Observes Events from EnemyAttack class
/// </summary>
public class EnemyEventObserver : MonoBehaviour 
{
  private PlayerHealth playerHealthRef;
  [SerializeField] private EnemyController enemyControllerRef;
  [SerializeField] private EnemyAttack enemyAttackRef;

  void Start()
  {
    playerHealthRef = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
    if (playerHealthRef == null)
    {
      Debug.LogError("Player Health is NULL");
    }

    if (enemyControllerRef == null)
    {
      Debug.LogError("Enemy Controller is NULL");
    }

    if (enemyAttackRef == null)
    {
      Debug.LogError("Enemy Attack is NULL");
    }
  }

  /// <summary>
  /// Event called when attack animation is done.
  /// </summary>
  public void OnAttackDone()
  {
    // A dead player takes no further damage.
    if (!playerHealthRef.isDead)
    {
      // Uses the value EnemyAttack computed in its Awake.
      playerHealthRef.TakeDamage(enemyAttackRef.attackDamage);
    }
  }
}
