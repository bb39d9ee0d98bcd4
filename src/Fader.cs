/*
 * Keeps one persistent full-screen image that hides scene changes by tweening its alpha with
 * DOTween. Awake keeps the first instance across loads and fades it out. FadeAndLoad fades to
 * opaque, then asks GameManager to load a level, and OnLevelWasLoaded fades back out in the new
 * scene. FadeCameraSwitch runs an opaque-then-clear cycle without loading. During each fade-out,
 * input on Canvas-tagged objects is blocked until the image turns clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class Fader : MonoBehaviour
{
    // -------------------------------------- SINGLETON
    private static Fader _instance;

    [SerializeField]
    private Image fadeImage;
    [SerializeField]
    private Color fadeColor;
    [SerializeField]
    private float fadeSpeed;
    [HideInInspector]
    public GameController gameControllerRef;

    public static Fader Instance
    {
        get
        {
            return _instance;
        }

        private set
        {
            _instance = value;
        }
    }

    private void Awake()
    {
        // Later copies destroy their own GameObject, so only the first fader survives scene loads.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            Initialize();
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Initialize()
    {
        gameObject.SetActive(true);
        // Bad settings are only logged; the fade-out below still runs with them.
        if (fadeColor.Equals(Color.clear))
        {
            Debug.LogError("Color not Set");
        }
        if (fadeImage == null)
        {
            Debug.LogError("Image is NULL");
        }
        else
        {
            fadeImage.color = fadeColor;
        }
        if (fadeSpeed <= 0)
        {
            Debug.LogError("Fade Time is Invalid");
        }
        FadeOut(fadeSpeed);
    }

    private void FadeOut(float _fadeSpeed)
    {
        // Blocks clicks while the scene is covered, then the object is deactivated once fully
        // clear.
        SceneTouchEnableAfterLoad(false);
        fadeImage.DOFade(0, _fadeSpeed).SetEase(Ease.InQuad).OnComplete(() =>
        {
            SceneTouchEnableAfterLoad(true);
            gameObject.SetActive(false);
        });
    }

    private void FadeIn(float _fadeSpeed)
    {
        fadeImage.DOFade(1, _fadeSpeed).SetEase(Ease.OutQuad).OnComplete(() =>
        {
           
        });
    }

    public void FadeCameraSwitch()
    {
        // Re-enabled here because every FadeOut deactivates the object when it finishes.
        gameObject.SetActive(true);
        fadeImage.DOFade(1, fadeSpeed).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            FadeOut(fadeSpeed);
        });
    }

    public void FadeAndLoad(int _levelLoad, bool _useLoadingScreen = false)
    {
        // The overlay stays opaque through the load until OnLevelWasLoaded fades it out.
        gameObject.SetActive(true);
        if (_useLoadingScreen == true)
        {
            fadeImage.DOFade(1, fadeSpeed).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                // The target scene index is stored before switching to the loading scene instead.
                LoadingManager.sceneToLoad = _levelLoad;
                GameManager.Instance.LoadLevel((int)EScenes.SCENE_LOADING);
            });
        }
        else
        {
            fadeImage.DOFade(1, fadeSpeed).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                GameManager.Instance.LoadLevel(_levelLoad);
            });
        }
    }

    void OnLevelWasLoaded(int _level)
    {
        FadeOut(fadeSpeed);
    }

    void SceneTouchEnableAfterLoad(bool _value)
    {
        // Each Canvas-tagged object is expected to carry a CanvasGroup.
        var uiTag = GameObject.FindGameObjectsWithTag("Canvas");
        for (int i = 0; i < uiTag.Length; i++)
        {
            uiTag[i].GetComponent<CanvasGroup>().blocksRaycasts = _value;
        }
    }
}
