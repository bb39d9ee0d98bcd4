/*
 * Shows and hides the quest notification popup by setting QuestNotificationHandler's state, which
 * fires its Animator triggers. The popup object is hidden at Start and activated only when a
 * notification is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class NotificationHudController : MonoBehaviour {

    public GameObject questNotificationHandlerObj;
    private QuestNotificationHandler questNotificationHandlerRef;

    // Use this for initialization
    void Start () {
	   if(questNotificationHandlerObj == null)
        {
            Debug.LogError("Quest Notification Handler is NULL");
        }   

        else
        {
            questNotificationHandlerRef= questNotificationHandlerObj.GetComponent<QuestNotificationHandler>();

            //hide
            questNotificationHandlerObj.SetActive(false);
        }
	}
	
    public void ShowQuestNotification(string _message)
    {
        // A new notification is accepted only from DEFAULT_STATE, so one that arrives while
        // another is showing or hiding is dropped; the handler's HideNotifDone returns it to
        // default.
        if(questNotificationHandlerRef.QuestNotifState != EAnimator.DEFAULT_STATE)
        {
            return;
        }

        questNotificationHandlerObj.SetActive(true);
        // The message is a localization term, resolved here through ScriptLocalization.Get.
        questNotificationHandlerRef.notificationAchievedText.text = ScriptLocalization.Get(_message);
        questNotificationHandlerRef.QuestNotifState = EAnimator.SHOW_STATE;
    }

    public void HideQuestNotification()
    {
        if(questNotificationHandlerRef.QuestNotifState != EAnimator.SHOW_STATE)
        {
            return;
        }

        questNotificationHandlerRef.QuestNotifState = EAnimator.HIDE_STATE;
    }
}
