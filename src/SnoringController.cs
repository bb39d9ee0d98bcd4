/*
 * Spawns a copy of snoreImage every snoreRate seconds, starting at once, at snoreTr's position and
 * rotation, and parents each copy under snoreTr.
 */
using UnityEngine;

public class SnoringController : MonoBehaviour
{

    [SerializeField]
    private GameObject snoreImage;

    [SerializeField]
    private RectTransform snoreTr;

	[SerializeField]
	private float snoreRate;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("snore", 0, snoreRate);
    }

    public void snore()
    {
        GameObject snoreObj = Instantiate(snoreImage, snoreTr.position, snoreTr.rotation) as GameObject;
        snoreObj.transform.SetParent(snoreTr);
    }
}
