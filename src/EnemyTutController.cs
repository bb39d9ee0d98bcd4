/*
 * Drives a tutorial enemy's Animator from a single state value: setting EnemyState turns on the
 * matching Animator bool, turns the others off, and passes the state to EnemyTutMovement. The
 * damage and die states also pick a random animation variant before the bool is set. Both
 * Inspector references must be assigned before Awake, because Awake's initial switch to walking
 * already uses them. The two read-only properties expose the Animator's layer 0 state and
 * transition info.
 */
using UnityEngine;

public class EnemyTutController : MonoBehaviour {
    [SerializeField] private Animator animatorRef;
    [SerializeField] private EnemyTutMovement enemyMovementRef;

    private EEnemyState _currEnemyAnimatorState;
    private int prevRandDamage;

    /// <summary>
    /// Indexed by the numeric EEnemyState value, so these names must stay in the same order as that
    /// enum.
    /// </summary>
    string[] animatorState = {
        "isIdle",
        "isWalk",
        "isAttack",
        "isDamage",
        "isDie"
    };

    // Use this for initialization
    void Awake () {
        if (animatorRef == null)
        {
            Debug.LogError("Enemy Animator is NULL");
        }

        if (enemyMovementRef == null)
        {
            Debug.LogError("Enemy Movement is NULL");
        }

        EnemyState = EEnemyState.ENEMY_STATE_WALK;
    }

	public EEnemyState EnemyState
    {
        get
        {
            return _currEnemyAnimatorState;
        }

        set
        {
            _currEnemyAnimatorState = value;
            
            for(int i = 0; i < animatorState.Length; i++)
            {
                if(i == (int)_currEnemyAnimatorState)
                {
                    if (i == (int)EEnemyState.ENEMY_STATE_DAMAGE)
                    {
                        // Random.Range with int bounds excludes the upper one, so this gives 0 or
                        // 1. The reroll makes it differ from the last pick, so damage variants
                        // alternate: prevRandDamage starts at 0, so the first hit uses 1 and the
                        // next uses 0.
                        int _randInt = Random.Range(0, 2);

                        while(prevRandDamage == _randInt)
                        {
                            _randInt = Random.Range(0, 2);
                        }

                        animatorRef.SetInteger("randDamage", _randInt);
                        prevRandDamage = _randInt;
                    }

                    if (i == (int)EEnemyState.ENEMY_STATE_DIE)
                    {
                        animatorRef.SetInteger("randDie", Random.Range(0, 2));
                    }

                    animatorRef.SetBool(animatorState[i], true);
                    // Runs once per set, and only when the value matches one of the five names;
                    // any other value turns every bool off and does not notify movement.
                    enemyMovementRef.SetState(_currEnemyAnimatorState);
                } else
                {
                    animatorRef.SetBool(animatorState[i], false);
                }
            }
        }
    }

    public AnimatorStateInfo EnemyAnimatorStateInfo
    {
        get
        {
            return animatorRef.GetCurrentAnimatorStateInfo(0);
        }
    }

    public AnimatorTransitionInfo EnemyAnimatorTransitionInfo
    {
        get
        {
            return animatorRef.GetAnimatorTransitionInfo(0);
        }
    }
}
