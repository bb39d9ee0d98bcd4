/*
 * Applies an enemy attack's damage to the tagged player's health when OnAttackDone is called,
 * taking the amount from the assigned attack component. The player's health is looked up by tag in
 * Start, so OnAttackDone needs Start to have run first.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class EnemyTutEventObserver : MonoBehaviour
{
	private PlayerTutHealth playerHealthRef;

	[SerializeField]
	private EnemyTutController enemyControllerRef;
	[SerializeField]
	private EnemyTutAttack enemyAttackRef;

    // Use this for initialization
    void Start()
    {
		playerHealthRef = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerTutHealth>();
		if (playerHealthRef == null) {
			Debug.LogError ("Player Health is NULL");
		}
		if (enemyControllerRef == null) {
			Debug.LogError ("Enemy Controller is NULL");
		}
		if (enemyAttackRef == null) {
			Debug.LogError ("Enemy Attack is NULL");
		}
    }

	public void OnAttackDone()
	{
        if (!playerHealthRef.isDead)
        {
            playerHealthRef.TakeDamage(enemyAttackRef.attackDamage);
        }
	}

}
