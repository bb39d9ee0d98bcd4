/*
 * Loading screen. It shows a random character image and localized description, waits two seconds,
 * stores sceneToLoad as the current level id and loads that scene asynchronously. The static
 * sceneToLoad must be set before this scene opens.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
 

public class LoadingManager : MonoBehaviour {

    public static int sceneToLoad;
    [SerializeField]
    private Image imageCharacter;
    [SerializeField]
    public Text textDescription;
    public loadingData[] data;

    // Use this for initialization
    void Start () {
        SwitchLoadingImages();
        StartCoroutine(DisplayLoadingBar());
    }

    private void SwitchLoadingImages()
    {
        int index = UnityEngine.Random.Range(0, data.Length);
        imageCharacter.sprite = data[index].imageCharacter;
        textDescription.text = ScriptLocalization.Get(data[index].textDescription, false);
    }

    IEnumerator DisplayLoadingBar()
    {
        yield return new WaitForSeconds(2);
        GameManager.Instance.CurrentLevelId = sceneToLoad;
        AsyncOperation async = Application.LoadLevelAsync(sceneToLoad);

        // Yields once per frame until the load finishes.
        while (!async.isDone)
        {
            yield return null;
        }

  

    }
}
