/*
 * Shows this object as a marker on a radar. Start clones hudLocatorObject under the object tagged
 * radar, and Update places the clone from this object's position relative to the player. Enabling
 * and disabling the component shows and hides the clone, and destroying the component destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieHUDLocator : MonoBehaviour
{
    public GameObject hudLocatorObject;
    GameObject hudLocatorObj;
    RectTransform hudLocatorTransform;
    Transform playerTransform;
    [HideInInspector]
    public bool canShowLocator;
    Image hudLocatorImage;
    // Use this for initialization
    void Start()
    {
        hudLocatorTransform = hudLocatorObject.GetComponent<RectTransform>();
        canShowLocator = true;
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

        Transform parentTransform = GameObject.FindGameObjectWithTag("radar").transform;
        hudLocatorObj = Instantiate(hudLocatorObject, Vector3.zero, Quaternion.identity) as GameObject;
        hudLocatorObj.transform.SetParent(parentTransform, false);
        hudLocatorImage = hudLocatorObj.GetComponent<Image>();
        // Replaces the RectTransform taken from the prefab earlier in Start, so Update moves the
        // clone and not the prefab.
        hudLocatorTransform = hudLocatorObj.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (canShowLocator)
        {
            // The local direction is normalised and then scaled by twice the distance, with each
            // axis clamped to ±60 and height ignored. A target 20 units ahead lands at (0, 40),
            // and one 50 units ahead is clamped to (0, 60).
            Vector3 directionPosition = playerTransform.InverseTransformPoint(this.transform.position).normalized;
            float dist = Vector3.Distance(playerTransform.position, this.transform.position) * 2;

            hudLocatorTransform.localPosition = new Vector2(Mathf.Clamp(directionPosition.x * dist, -60, 60),
                Mathf.Clamp(directionPosition.z * (dist), -60, 60));
        } else
        {
            hudLocatorObj.SetActive(false);
        }
    }

    public void UpdateColor(float distance)
    {
        Color col = hudLocatorImage.color;
        // Alpha is 1/distance clamped to 0.1..1, so distance 2 gives 0.5 and anything beyond 10
        // gives 0.1.
        float a = 1 / distance;
        a = Mathf.Clamp(a, 0.1f, 1);

        hudLocatorImage.color = new Color(col.r, col.g, col.b, a);

    }

    public void OnDisable()
    {
        // The clone does not exist until Start, so these checks make the first OnEnable, which
        // runs before Start, do nothing.
        if (hudLocatorObj != null)
        {
            canShowLocator = false;
            hudLocatorObj.SetActive(false);
        }
    }

    void OnEnable()
    {
        if (hudLocatorObj != null)
        {
            canShowLocator = true;
            hudLocatorObj.SetActive(true);
        }
    }

    void OnDestroy()
    {
        Destroy(hudLocatorObj);
    }

}
