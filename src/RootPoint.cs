/*
 * Collects the SpawnPoint components on this object and its active children in Awake, and exposes
 * them read-only.
 */
using UnityEngine;

public class RootPoint : MonoBehaviour
{
    private SpawnPoint[] _spawnPoints;

    public SpawnPoint[] spawnPoints
    {
        get
        {
            return _spawnPoints;
        }
    }


    void Awake()
    {
        _spawnPoints = GetComponentsInChildren<SpawnPoint>();
    }
}
