/*
 * Holds a prop's reward points and state, and mirrors the state onto its Animator through bool
 * parameters.
 */
using UnityEngine;

public class PropController : MonoBehaviour
{
    public int RewardPoint;

    [SerializeField]
    private Animator animatorRef;

    private EPropState _currPropAnimatorState;
    /// <summary>
    /// Names are indexed by the EPropState integer value: the bool at that index is set true and
    /// all others false. A state with no matching index leaves every bool false.
    /// </summary>
    string[] animatorState = {"isIdle" };

    void Awake()
    {
        if (animatorRef == null)
            Debug.LogError("Prop Animator is NULL");

        PropState = EPropState.PROP_STATE_IDLE;
    }

    public EPropState PropState
    {
        get
        {
            return _currPropAnimatorState;
        }
        set
        {
            _currPropAnimatorState = value;
            for (int i = 0; i < animatorState.Length; i++)
            {
                if(i == (int)_currPropAnimatorState)
                {
                    animatorRef.SetBool(animatorState[i], true);
                } else
                {
                    animatorRef.SetBool(animatorState[i], false);
                }
            }
        }
    }
}
