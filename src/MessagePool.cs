/*
 * Keeps a first-in, first-out queue of message strings that callers fill, count, read and empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessagePool : MonoBehaviour {

    private Queue<string> messagePool;
	// Use this for initialization
	void Awake () {
        messagePool = new Queue<string>();
        if(messagePool == null)
        {
            Debug.Log("messagePool not Created");
        }
	}
	
    public void AddToMessagePool(string _message)
    {
        messagePool.Enqueue(_message);
    }

    public void RemoveMessageFromPool()
    {
        // Removes the oldest message; Queue.Dequeue throws InvalidOperationException when the
        // queue is empty.
        messagePool.Dequeue();
    }

    public void ClearPool()
    {
        messagePool.Clear();
    }

    public int MessagePoolCount()
    {
        return messagePool.Count;
    }

    public string[] GetAllMessages()
    {
        // Returns a copy ordered oldest first, so changing the array leaves the queue untouched.
        return messagePool.ToArray();
    }

    void OnDestroy()
    {
        ClearPool();
    }
}
