/*
 * Runs the splash screen: it keeps the device awake, registers itself with InAppManager and shows
 * a localized loading message, then after five seconds swaps in a tap-to-continue prompt. Tapping
 * logs an analytics event, plays a click if sound effects are on, and fades into the tutorial
 * scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine.UI;

public class SplashController : MonoBehaviour {

    [SerializeField] private GameObject tapObj;
    [SerializeField] private Text textMessage;
    /// <summary>
    /// Holds the most recently started ActiveTapObj routine; it is replaced when the five-second
    /// switch starts a new one.
    /// </summary>
    [HideInInspector] public IEnumerator coroutine;
    private GoogleAnalyticsV4 googleAnalyticsRef;
   
	// Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        InAppManager.Instance.SplashControllerRef = this;

        if(InAppManager.Instance.SplashControllerRef == null)
        {
            Debug.Log("Splash Controller is NULL");
        }

        googleAnalyticsRef = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();

        if(googleAnalyticsRef == null)
        {
            Debug.Log("Object is NULL");
        }

        if(tapObj == null)
        {
            Debug.Log("TapObject is NULL");
            // Without the tap object, neither the loading text nor the five-second switch is
            // scheduled.
            return;
        }

        coroutine = ActiveTapObj(false, 0.0f);
        Invoke("ActiveTapAfterTimeOut", 5f);
        StartCoroutine(coroutine);
	}

    void ActiveTapAfterTimeOut()
    {
        coroutine = ActiveTapObj(true, 0.0f);
        StartCoroutine(coroutine);
    }

    public IEnumerator ActiveTapObj(bool _val, float _delay)
    {
        // Even with a zero delay this yields for at least one frame, so the text and the tap
        // object change after Start returns.
        yield return new WaitForSeconds(_delay);

        if(_val)
        {
            textMessage.text = ScriptLocalization.Get("taptocontinue");
        }

        else
        {
            textMessage.text = ScriptLocalization.Get("loading");
        }

        // The tap object is shown only with the continue text and is hidden with the loading text.
        tapObj.SetActive(_val);
    }

    public void TapToContinueClicked()
    {
        googleAnalyticsRef.LogEvent(new EventHitBuilder().SetEventCategory("Splash Screen").SetEventAction("Tap to Continue Clicked"));

        if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1f);
        }

        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_TUTORIAL, false);
    }
}
