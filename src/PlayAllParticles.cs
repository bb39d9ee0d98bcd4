/*
 * Activates the GameObject of every listed particle system on start and plays it; an empty list
 * only logs a message.
 */
using UnityEngine;

public class PlayAllParticles : MonoBehaviour
{
    [SerializeField]
    ParticleSystem[] particleSys;
    
    void Start()
    {
        if (particleSys.Length <= 0)
        {
            Debug.Log("Particle is NULL");
            return;
        } else
        {
            PlayAll();
        }
    }

    void PlayAll()
    {
        for (int i=0; i<particleSys.Length; i++)
        {
            particleSys[i].gameObject.SetActive(true);
            particleSys[i].Play();
        }
    }
}
