/*
 * Starts a spline mover on a path picked at random from pathContainerRef. When the mover reports
 * that it has reached the end, the game controller is told to start the level.
 */
using UnityEngine;
using System;
using SWS;

public class PathSelector : MonoBehaviour
{
    public PathManager[] pathContainerRef;

    [SerializeField]
    private splineMove splineMoveRef;

    public GameController gameControllerRef;

    void Start()
    {
        if (gameControllerRef == null)
        {
            Debug.Log("GameController is NULL");
        }
            
        if (pathContainerRef.Length <= 0)
        {
            Debug.Log("PathContainer is NULL");
            return;
        }

        if (splineMoveRef == null)
        {
            Debug.Log("SplineMove is NULL");
        } else
        {
            splineMoveRef.SetPath(pathContainerRef[UnityEngine.Random.Range(0, pathContainerRef.Length)]);
        }
    }

    void Update()
    {
        if(splineMoveRef.reachedEnd)
        {
            // Clearing the flag first makes StartLevel run once per arrival instead of on every
            // frame.
            splineMoveRef.reachedEnd = false;
            gameControllerRef.StartLevel();
        }
       
    }
}
