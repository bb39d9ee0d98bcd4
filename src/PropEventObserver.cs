/*
 * Destroys its own GameObject whenever OnPropDieDone is called.
 */
using UnityEngine;

public class PropEventObserver : MonoBehaviour
{
    public void OnPropDieDone()
    {
        Destroy(gameObject);
    }
}
