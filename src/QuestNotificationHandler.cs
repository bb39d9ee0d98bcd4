/*
 * Wraps the quest notification popup's Animator: setting QuestNotifState stores the state and
 * fires the Animator trigger whose name sits at that state's index. The Animator must be on the
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestNotificationHandler : MonoBehaviour {

    private Animator animatorRef;

    /// <summary>
    /// Indexed by the numeric EAnimator value, so the order must match that enum; a value outside 0
    /// to 2 is stored but fires no trigger.
    /// </summary>
    string[] animatorState = new string[]{
        "DefaultState",
        "ShowState",
        "HideState"
    };

    public Text notificationAchievedText;
    private EAnimator notifState;


    // Use this for initialization
    void Awake () {
        animatorRef = GetComponent<Animator>();
        if(animatorRef == null)
        {
            Debug.Log("Animator is NULL");
        }

        else
        {
            QuestNotifState = EAnimator.DEFAULT_STATE;
        }
    }

    public EAnimator QuestNotifState
    {
        get
        {
            return notifState;
        }
        set
        {
            notifState = value;

            for(int i = 0; i < animatorState.Length; i++)
            {
                if (i == (int)notifState)
                {
                    animatorRef.SetTrigger(animatorState[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returning to DEFAULT_STATE here is what lets NotificationHudController accept the next
    /// notification.
    /// </summary>
    public void HideNotifDone()
    {
        QuestNotifState = EAnimator.DEFAULT_STATE;
        gameObject.SetActive(false);
    }
}
