/*
 * Shows the on or off sprite on an Image to match the stored music or sound-effect setting,
 * applying the State chosen in the Inspector at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchImage : MonoBehaviour {

    [SerializeField] private ESprite State;

    [SerializeField] private Image currSprite;
    [SerializeField] private Sprite spriteOn;
    [SerializeField] private Sprite spriteOff;

    // Use this for initialization
    void Start () {
        if(currSprite == null)
        {
            Debug.Log("Sprite is NULL");
        }

        if(spriteOn == null)
        {
            Debug.Log("Sprite is NULL");
        }

        if(spriteOff == null)
        {
            Debug.Log("Sprite is NULL");
        }

        SetState(State);
    }

    public void SetState(ESprite _state)
    {
        // Only reads the stored preference, so after it changes SetState must run again for the
        // image to follow. ESprite values other than the two handled here leave the sprite
        // unchanged.
        if(_state == ESprite.SOUND_MUSIC)
        {
            // A missing key reads as false, which shows spriteOff.
            if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString()))
            {
                currSprite.sprite = spriteOn;
            }

            else
            {
                currSprite.sprite = spriteOff;
            }
        }

        else if(_state == ESprite.SOUND_SFX)
        {
            if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            {
                currSprite.sprite = spriteOn;
            }

            else
            {
                currSprite.sprite = spriteOff;
            }
        }
    }
}
