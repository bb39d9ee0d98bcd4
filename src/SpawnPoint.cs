/*
 * Empty marker component that RootPoint gathers from its children.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    
}
