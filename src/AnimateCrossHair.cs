/*
 * Tints a crosshair image each frame by casting a ray from the main camera through the image's
 * screen position. It uses the target colour when the ray hits the chosen layers and the normal
 * colour otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateCrossHair : MonoBehaviour {

	[SerializeField]
	private Color m_CrosshairsColor;
	[SerializeField]
	private Color m_CrosshairsTargetColor;
	[SerializeField]
	private LayerMask m_CrosshairsTargetLayer;
	[SerializeField]
	private bool scaleCrosshair;

	[SerializeField]
	private Vector2 scaleValue;

	private Image ImageCrosshair;
	private RaycastHit m_RaycastHit;
	private Camera mainCameraRef;
	private Transform tr;
	private RaycastHit hit;

	void Start () {
		tr = transform;

		ImageCrosshair = GetComponent<Image>();
		if(ImageCrosshair == null) {
			Debug.Log("Image is NULL");
		}

		mainCameraRef = Camera.main;

	}
	
	// Update is called once per frame
	void Update () {

		// tr.position is read as pixel coordinates, and Mathf.Infinity leaves the ray unlimited in
		// length.
		Ray ray = mainCameraRef.ScreenPointToRay(tr.position);
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, m_CrosshairsTargetLayer)) {
			ImageCrosshair.color = m_CrosshairsTargetColor;
		} else {
			ImageCrosshair.color = m_CrosshairsColor;
		}
	}
}
