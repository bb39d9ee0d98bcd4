/*
 * Queues notification messages and plays them one at a time on the notification HUD. Each message
 * is shown for showTime seconds, removed, hidden, and followed by a 0.1s gap. Start registers this
 * manager with GameManager's achievements manager and creates the queue, so
 * ShowNotificationMessage needs Start to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class NotificationPoolManager : MonoBehaviour {

    Queue<string> queueNotifications;
    public GameController gameControllerRef;
    bool bStartRoutine;
    public float showTime = 2f;

	// Use this for initialization
	void Start () {
        GameManager.Instance.AchievementsManagerRef.notifPoolManagerRef = this;
        if (GameManager.Instance.AchievementsManagerRef.notifPoolManagerRef == null)
        {
            Debug.Log("Notification Pool Manager is NULL");
        }

        queueNotifications = new Queue<string>();

        if (queueNotifications == null)
        {
            Debug.Log("Queue not Created");
        }

        if(gameControllerRef == null)
        {
            Debug.Log("Game Controller is NULL");
        }
    }
	
    public void ShowNotificationMessage(string _message)
    {
        queueNotifications.Enqueue(_message);
        NotifyMessage();
    }

    void RemoveNotificationMessage()
    {
        queueNotifications.Dequeue();
    }

    public void ClearPool()
    {
        queueNotifications.Clear();
    }

    void NotifyMessage()
    {
        // bStartRoutine limits this to a single display coroutine; messages queued while it runs
        // are picked up by its loop.
        if (bStartRoutine)
        {
            return;
        }

        bStartRoutine = true;
        StartCoroutine(ShowMessage());
    }

    IEnumerator ShowMessage()
    {
        while (queueNotifications.Count != 0)
        {
            // Peek keeps the message queued while it is on screen, so the count stays above zero
            // and later messages wait behind it.
            string message = queueNotifications.Peek();
            gameControllerRef.notificationHudControllerRef.ShowQuestNotification(message);
            yield return new WaitForSeconds(showTime);
            // Guards against ClearPool emptying the queue during the wait, which would make
            // Dequeue throw.
            if (queueNotifications.Count != 0)
                RemoveNotificationMessage();
            gameControllerRef.notificationHudControllerRef.HideQuestNotification();
            // Example with two queued messages and showTime 2: the first shows from 0 to 2s, the
            // second from about 2.1 to 4.1s, and the routine ends near 4.2s.
            yield return new WaitForSeconds(0.1f);
        }

        bStartRoutine = false;
    }

    void OnDestroy()
    {
        StopCoroutine(ShowMessage());
        ClearPool();
    }
}
