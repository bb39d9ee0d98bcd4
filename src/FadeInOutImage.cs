/*
 * Stores a fade state and turns on the Animator's "bFade" bool when that state is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInOutImage : MonoBehaviour {

    [SerializeField] 
    private Animator animatorRef;

    private EFade _currState;

    private string[] strfade = new string[] { "bFade" };

    void Start()
    {
        if(animatorRef == null)
        {
            Debug.Log ("Animator is NULL");
        }
    }

    public EFade fadeState
    {
        get
        {
            return _currState;
        }

        set
        {
            _currState = value;

            // strfade has one entry, so the bool is set only when the new state's integer value is
            // 0. Other values only store the state.
            for( int a = 0; a < strfade.Length; a++ )
            {
                if (a == (int)_currState)
                {
                    animatorRef.SetBool(strfade[0], true);
                }
            }
        }
    }
}
