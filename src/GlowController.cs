/*
 * Every two seconds, starting at once, sets the Animator integer "randGlow" to a random value from
 * 0 to 9, because Random.Range excludes 10.
 */
using UnityEngine;

public class GlowController : MonoBehaviour
{

    [SerializeField] Animator animatorRef;

    // Use this for initialization
    void Start()
    {
        if (animatorRef == null)
        {
            Debug.Log("Animator is NULL");
        }
        else
        {
            InvokeRepeating("RandGlow", 0.0f, 2.0f);
        }
    }

    private void RandGlow()
    {
        int _rand = Random.Range(0, 10);
        animatorRef.SetInteger("randGlow", _rand);
    }
}
