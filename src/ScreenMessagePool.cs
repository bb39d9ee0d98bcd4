/*
 * Holds on-screen message strings in a queue and keeps each one for showTime seconds before
 * removing it, oldest first, with a 0.1s gap between messages. Adding a message starts the timing
 * coroutine if none is running. Callers can read the current messages through MessagePoolCount and
 * GetAllMessages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenMessagePool : MonoBehaviour {

    Queue<string> screenMessagePool;
    [SerializeField] private GameController gameControllerRef;
    bool bStartRoutine;
    [SerializeField] float showTime = 2f;

    // Use this for initialization
    void Awake () {
        screenMessagePool = new Queue<string>();
        if(screenMessagePool == null)
        {
            Debug.Log("Game MessagePool not Created");
        }

        if(gameControllerRef == null)
        {
            Debug.Log("Game Controller is NULL");
        }
    }

    public void ShowMessage(string _message, float _time)
    {
        AddToMessagePool(_message, _time);
    }

    void AddToMessagePool(string _message, float _time)
    {
        screenMessagePool.Enqueue(_message);
        NotifyMessage(_time);
    }

    void RemoveMessageFromPool()
    {
        screenMessagePool.Dequeue();
    }

    public void ClearPool()
    {
        screenMessagePool.Clear();
    }

    public int MessagePoolCount()
    {
        return screenMessagePool.Count;
    }

    public string[] GetAllMessages()
    {
        return screenMessagePool.ToArray();
    }

    void NotifyMessage(float _time)
    {
        // Only the call that starts the routine sets its initial delay; the _time of any call made
        // while it runs is ignored.
        if (bStartRoutine)
        {
            return;
        }

        bStartRoutine = true;
        StartCoroutine(ShowMessage(_time));
    }

    IEnumerator ShowMessage(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        // Example: ShowMessage("a", 1) and then ShowMessage("b", 5) at once. The routine waits 1s,
        // removes a at 3s, removes b near 5.1s and ends near 5.2s.
        while (screenMessagePool.Count != 0)
        {
            yield return new WaitForSeconds(showTime);
            // The check keeps Dequeue from throwing if ClearPool emptied the queue during the
            // wait.
            if (screenMessagePool.Count != 0)
                RemoveMessageFromPool();
            yield return new WaitForSeconds(0.1f);
        }

        bStartRoutine = false;
    }

    void OnDestroy()
    {
        ClearPool();
    }
}
