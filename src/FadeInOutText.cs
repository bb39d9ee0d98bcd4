/*
 * Pulses a Text's alpha without end using DOTween. fadeIn tweens to fully opaque and on completion
 * calls FadeOut, which tweens to transparent and calls fadeIn again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FadeInOutText : MonoBehaviour {
    
    /// <summary>
    /// Duration in seconds of each half of the pulse, so one full cycle takes twice this value.
    /// </summary>
    [SerializeField]
    private float speed;
    [SerializeField]
    private Text textTap;
    
    // Use this for initialization
    void Start()
    {
        if (textTap == null)
        {
            Debug.Log("Text is NULL");
        }
        else
        {
            fadeIn(speed);
        }
    }

    private void fadeIn(float _speed)
    {
        textTap.DOFade(1.0f, _speed).SetEase(Ease.InSine).OnComplete(delegate()
        {
            FadeOut(_speed);
        });
    }

    private void FadeOut(float _speed)
    {
        textTap.DOFade(0.0f, _speed).SetEase(Ease.OutSine).OnComplete(delegate()
        {
            fadeIn(_speed);
        });
    }
}
