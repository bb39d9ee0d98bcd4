/*
 * Drives a dialogue popup's Animator from an EAnimator state. Setting DialoguePopState fires the
 * trigger whose index in animatorState equals the state's integer value. HideDialogueDone runs
 * from an animation event when hiding ends, resets to the default state and deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueHandler : MonoBehaviour {

    //Hide Dialogue animator ref 
    private Animator animatorRef;
    private EAnimator dialogueState;
    public Text dialogueText;

    /// <summary>
    /// Indexes are matched against (int) EAnimator values, so a value of 3 or more fires no
    /// trigger.
    /// </summary>
    private string[] animatorState = new string[3] { "DefaultState", "ShowState", "HideState" };

    // Use this for initialization
    void Awake()
    {
        animatorRef = GetComponent<Animator>();

        if (animatorRef == null)
        {
            Debug.Log("Animator is NULL");
        }
        else
        {
            DialoguePopState = EAnimator.DEFAULT_STATE;
        }
    }

    #region Get/Set
    public EAnimator DialoguePopState
    {
        get
        {
            return dialogueState;
        }

        set
        {
            dialogueState = value;

            for (int a = 0; a < animatorState.Length; a++)
            {
                if (a == (int)dialogueState)
                {
                    animatorRef.SetTrigger(animatorState[a]);
                }
            }
        }
    }
    #endregion

    //[AnimationEvent] when hideDialogue ends
    public void HideDialogueDone()
    {
        DialoguePopState = EAnimator.DEFAULT_STATE;
        gameObject.SetActive(false);
    }
}
