/*
 * Starts with the door collider disabled until SetEnable turns it on; a player who stays in the
 * trigger for 2.5 seconds reaches GoToResultScene, which only logs.
 */
using UnityEngine;

public class DoorEvents : MonoBehaviour 
{
  [SerializeField] private Collider doorColliderRef;

  void Start()
  {
    if (doorColliderRef == null)
    {
      Debug.Log("Door Collider is NULL");
    }
    else
    {
      SetEnable(false);
    }
  }

  public void SetEnable(bool _value)
  {
    doorColliderRef.enabled = _value;
  }

  void OnTriggerEnter(Collider _collider)
  {
    if (_collider.tag.Equals("Player"))
    {
      Invoke("GoToResultScene", 2.5f);
    }
  }

  void OnTriggerExit(Collider _collider)
  {
    if (_collider.tag.Equals("Player"))
    {
      // Leaving before 2.5 seconds drops the pending call.
      CancelInvoke("GoToResultScene");
    }
  }

  void GoToResultScene()
  {
    Debug.Log("** Load Next Level **");
  }
}
