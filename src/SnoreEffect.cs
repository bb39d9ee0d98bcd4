/*
 * Plays a one-shot effect on a UI image: it moves to anchored position (-10, 100) while fading
 * out, then destroys its own GameObject.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SnoreEffect : MonoBehaviour {

    private RectTransform tr;
    private Image image;
    /// <summary>
    /// This is the duration in seconds, so a larger value makes the effect slower.
    /// </summary>
    public float speed = 2f;

	// Use this for initialization
	void Start () {
        tr = GetComponent<RectTransform>();
        image = tr.GetComponent<Image>();

        if(image == null)
        {
            Debug.Log("Image is NULL");
        }
       
        TweenSnore();
	}

    void TweenSnore()
    {
        Sequence snoreSequence = DOTween.Sequence();
        snoreSequence.Append(tr.DOAnchorPos(new Vector2(-10, 100), speed).SetEase(Ease.OutQuad));
        // Join runs the fade alongside the move, so both finish together.
        snoreSequence.Join(image.DOFade(0, speed));
        snoreSequence.SetEase(Ease.InOutSine).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
