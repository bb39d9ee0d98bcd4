/*
 * A scene singleton that tracks GameObjects handed to it and treats the inactive ones as free to
 * reuse. Objects enter only through AddObject. SpawnObject activates a free object, RecycleObject
 * deactivates one, and DestroyPool destroys every tracked object and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolManager : MonoBehaviour {

    public static ObjectPoolManager Instance
    {
        get
        {
            return _instance;
        }

        private set
        {
            _instance = value;
        }
    }

    private static ObjectPoolManager _instance;

    List<GameObject> pooledObjects;
	// Use this for initialization
	void Awake () {
        // The first instance to wake becomes Instance; a later duplicate destroys its own
        // GameObject.
        if(Instance != null)
        {
            Destroy(gameObject);
        } else
        {
            Instance = this;
        }

        pooledObjects = new List<GameObject>();
    }

    public void AddObject(GameObject obj)
    {
        // A newly added object starts active, that is, in use, until it is recycled.
        obj.SetActive(true);
        pooledObjects.Add(obj);
    }

    public GameObject SpawnObject()
    {
        // Scans in insertion order and hands out the first inactive object, or returns null when
        // the pool is empty or every object is active. An object whose parent is inactive also
        // counts as free.
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            GameObject obj = pooledObjects[i];
            if (obj.activeInHierarchy.Equals(false))
            {
                obj.SetActive(true);
                return obj;
            }
        }

        return null;
    }

    public bool SpawnObject(GameObject obj)
    {
        if (pooledObjects.Contains(obj))
        {
            // Returns true only when the object is in the pool and was free; objects not added
            // through AddObject are refused.
            if (obj.activeInHierarchy.Equals(false)) {
                obj.SetActive(true);
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    public void RecycleObject(GameObject obj)
    {
        // Objects that were never added are ignored, and objects that are already inactive are
        // left alone.
        if (pooledObjects.Contains(obj))
        {
            if (obj.activeInHierarchy.Equals(true))
            {
                obj.SetActive(false);
            }
        }

    }

    public void DestroyPool()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            Destroy(pooledObjects[i]);
        }

        pooledObjects.Clear();
    }
}
