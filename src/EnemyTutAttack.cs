/*
 * Switches a tutorial enemy between walking and attacking as the player enters or leaves this
 * trigger collider, by writing EnemyState on the linked EnemyTutController.
 */
using UnityEngine;

public class EnemyTutAttack : MonoBehaviour {

    [SerializeField] private EnemyTutController enemyControllerRef;
    public int attackDamage;

    void Awake()
    {
        if(enemyControllerRef == null)
        {
            Debug.LogError("Enemy Controller is NULL");
        }
    }

    void OnTriggerEnter(Collider _collider)
    {
        // Only a walking enemy starts attacking, so an enemy in the damage or die state is not
        // pulled back into attack.
        if (_collider.tag.Equals("Player") && enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_WALK)
        {
            enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_ATTACK;
        }
    }

    void OnTriggerExit(Collider _collider)
    {
        // Leaving returns to walking only from attack, so any other state set while the player was
        // inside is kept.
        if(_collider.tag.Equals("Player") && enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_ATTACK)
        {
            enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_WALK;
        }
    }
}
