using UnityEngine;
using UnityEngine.UI;

public class GameLoaderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Holds the splash for three seconds before loading scene 7.
        Invoke("LoadAssets", 3.0f);
	}

    private void LoadAssets()
    {
        
        Application.LoadLevel(7);
    }

}
