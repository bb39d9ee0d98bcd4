/*
 * Hides the restore-purchase button on start, or logs a message if it is unassigned.
 */
using UnityEngine;

public class InAppButtonHandler : MonoBehaviour
{
    [SerializeField]
    GameObject RestorePurchase;

    void Start()
    {
        if (RestorePurchase == null)
        {
            Debug.Log("Button is NULL");
            return;
        }
        else
        {
            RestorePurchase.SetActive(false);
        }
    }
}
