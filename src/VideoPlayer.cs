/*
 * Plays a full-screen movie after a set delay, waits again, then loads the scene chosen in the
 * Inspector; nothing plays when no file name is set.
 */
using UnityEngine;
using System.Collections;

public class VideoPlayer : MonoBehaviour {

    #region SerializeField variables

    [SerializeField]
    private float startDelay;

    [SerializeField]
    private float endDelay;

    [SerializeField]
    private EScenes loadSceneAfterVideo;

    [SerializeField]
    private string fileName = string.Empty;

    #endregion

    #region Unity API

    void Start () {
        if (string.IsNullOrEmpty(fileName))
        {
            Debug.Log("File Path is NULL");
        }
        else
        {
            StartCoroutine(PlayVideo(fileName));
        }
    }

    #endregion

    #region Custom Methods 

    /// <summary>
    /// The cancel-on-input mode lets a tap end the movie early. The splash scene index is stored
    /// before the configured scene loads.
    /// </summary>
    IEnumerator PlayVideo(string _path)
    {
        yield return new WaitForSeconds(startDelay);
        Handheld.PlayFullScreenMovie(fileName, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
        yield return new WaitForSeconds(endDelay);
        LoadingManager.sceneToLoad = (int)EScenes.SCENE_SPLASH;
        Application.LoadLevel((int)loadSceneAfterVideo);
    }

    #endregion

}
