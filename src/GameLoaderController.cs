using UnityEngine;
using UnityEngine.UI;

public class GameLoaderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Holds the splash for three seconds before loading the video scene.
        Invoke("LoadAssets", 3.0f);
	}

    private void LoadAssets()
    {
        
        Application.LoadLevel((int)EScenes.SCENE_VIDEOPLAY);
    }

}
