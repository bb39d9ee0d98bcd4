/*
 * Runs the HUD's countdown timer and the fades of the shared textDream label. StartTimer launches
 * a coroutine that rewrites textTimer once per second until it reaches zero. FadeInDreamText shows
 * the current dream number, and the end of its fade-out tells GameController to spawn all objects.
 * FadeInCustomText reuses the same label with shorter fades and no follow-up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;

public class HudController : MonoBehaviour {

    [SerializeField] private Text textTimer;
    [SerializeField] private Text textDream;

    private GameController gameControllerRef;
    [HideInInspector] public bool isTimerRunning;

    // Use this for initialization
    void Start () {
        gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if(gameControllerRef == null)
        {
            Debug.Log("GameController is NULL");
        }    

        if(textTimer == null)
        {
            Debug.Log("Timer is NULL");
        }
    }

    public void StartTimer(int _time)
    {
        // A second start while counting is ignored, so the running countdown keeps its original
        // length.
        if(isTimerRunning)
        {
            return;
        }

        StartCoroutine(UpdateTimer(_time));
    }

    IEnumerator UpdateTimer(int _seconds)
    {
        isTimerRunning = true;
        int _timeCount = _seconds;
        textTimer.gameObject.SetActive(true);
        textTimer.text = DateTimeHelper.getFormattedTimeFromSecond(_timeCount);
        yield return new WaitForSeconds(1);

        // Checking for zero before waiting ends the routine as soon as 0 is shown. For 3, the text
        // reads 3, 2, 1, 0 over about three seconds; for 0, it shows 0 and stops after one second.
        while (_timeCount > 0)
        {
            _timeCount--;
            textTimer.text = DateTimeHelper.getFormattedTimeFromSecond(_timeCount);
            
            if (_timeCount > 0)
            {
                yield return new WaitForSeconds(1f);
            }
        }

        isTimerRunning = false;
    }

    public void FadeInDreamText()
    {
        textDream.text = ScriptLocalization.dream + " " + PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_CURRENT_DREAM.ToString()).ToString();
        // Timeline: a 1s delay, a 1s fade in, a 2s hold by Invoke and a 1s fade out, so
        // SpawnAllObjects runs about five seconds after this call.
        textDream.DOFade(1, 1f).SetDelay(1f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            Invoke("FadeOutDreamText", 2f);
        });
    }

    void FadeOutDreamText()
    {
        textDream.DOFade(0, 1f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            gameControllerRef.SpawnAllObjects();
        });
    }

    public void FadeInCustomText(string _str)
    {
        textDream.text = _str;
        // This shares textDream with the dream fade, so a custom text started during that sequence
        // replaces its label.
        textDream.DOFade(1, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            Invoke("FadeOutCustomText", 2f);
        });
    }

    void FadeOutCustomText()
    {
        textDream.DOFade(0, 0.5f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            
        });
    }

    void OnDestroy()
    {
        // Cancels pending fade-out invokes and the timer coroutine so that neither runs after the
        // HUD is gone.
        CancelInvoke();
        StopAllCoroutines();
    }
}
