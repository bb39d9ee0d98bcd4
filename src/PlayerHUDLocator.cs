/*
 * Turns a UI marker about the screen's z axis, easing it each frame toward the signed horizontal
 * angle between the player's facing and the direction from the player to this object.
 */
using UnityEngine;

public class PlayerHUDLocator : MonoBehaviour
{
    RectTransform hudLocatorTransform;
    Transform playerTransform;

    // Use this for initialization
    void Start()
    {
        hudLocatorTransform = GetComponent<RectTransform>();
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 v1 = playerTransform.forward;
        Vector3 v2 = transform.position - playerTransform.position;
        float angle = Vector3.Angle(v2, v1);

        // Vector3.Angle is unsigned; the sign of the cross product's y tells which side of the
        // player the object is on.
        if (Vector3.Cross(v2, v1).y < 0)
        {
            angle = -angle;
        }

        hudLocatorTransform.rotation = Quaternion.Slerp(hudLocatorTransform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * 1);
    }
}
