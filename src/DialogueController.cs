/*
 * Shows one random line of dialogue for a chosen character in a popup when the scene starts, and
 * hides it after hideDelay seconds. Start resets the DialogueHandler to its default state and
 * deactivates it, then runs showpop and schedules hidepop. showpop finds the DialogueList entries
 * for the character, sets the portrait and passes a random text key to ShowDialogue, which
 * localizes it and switches the handler to its show state. ShowDialogue acts only from the default
 * state and HideDialogue only from the show state, so repeated calls do nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogueController : MonoBehaviour
{
    public GameObject dialogueHandlerObj;
    private DialogueHandler dialogueHandlerRef;

    [SerializeField]
    private Image characterImage;
    [SerializeField]
    private Text dialogueText;
    [SerializeField]
    private EDialogue dialogueCharacter;
    [SerializeField]
    private float hideDelay;
    
    public DialogueList[] DialogueList;
    
    // Use this for initialization
    void Start()
    {
        #region Checker
        if (characterImage == null)
        {
            Debug.Log("Image is NULL");
        }

        if (dialogueText == null)
        {
            Debug.Log("Text is NULL");
        }

        if (dialogueHandlerObj == null)
        {
            Debug.LogError("Dialogue Handler is NULL");
        }
        else
        {
            dialogueHandlerRef = dialogueHandlerObj.GetComponent<DialogueHandler>();
            dialogueHandlerRef.DialoguePopState = EAnimator.DEFAULT_STATE;
            dialogueHandlerObj.SetActive(false);
        }
        #endregion
        StartCoroutine(showpop(dialogueCharacter));
        // Invoke finds the method by its name string, so renaming hidepop stops the popup from
        // hiding.
        Invoke("hidepop", this.hideDelay);
    }

    IEnumerator showpop(EDialogue _dialogueCharacter)
    {
        int i = 0;

        while (i < this.DialogueList.Length)
        {
            if (this.DialogueList[i].dialogueCharacter == _dialogueCharacter)
            {
                characterImage.sprite = this.DialogueList[i].characterImage;

                // Random.Range with int arguments excludes the maximum, so with three lines _rand
                // is 0, 1 or 2.
                int _rand = Random.Range(0, this.DialogueList[i].dialogueText.Length);
                ShowDialogue (DialogueList[i].dialogueText[_rand]);
            }

            i++;
        }
        yield return null;
    }

    private void hidepop()
    {
        HideDialogue();
    }

    #region UI
    public void ShowDialogue(string _message)
    {
        if (dialogueHandlerRef.DialoguePopState == EAnimator.DEFAULT_STATE)
        {
            dialogueHandlerObj.SetActive(true);
            dialogueHandlerRef.dialogueText.text = I2.Loc.ScriptLocalization.Get(_message);
            
            dialogueHandlerRef.DialoguePopState = EAnimator.SHOW_STATE;
        }
    }

    public void HideDialogue()
    {
        if (dialogueHandlerRef.DialoguePopState == EAnimator.SHOW_STATE)
        {
            dialogueHandlerRef.DialoguePopState = EAnimator.HIDE_STATE;
        }
    }
    #endregion
}
