/*
 * Shows one dialogue line, picked at random from the serialized list, when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class BoogeymanDialogue : MonoBehaviour {

    [SerializeField]
    private string[] dialogues;
    [SerializeField]
    private Text textPop;

    private int index = -1; 
     

	// Use this for initialization
    void Start()
    {
        SetDialogue(GetRandIndex()); 
    }

    /// <summary>
    /// Integer Random.Range excludes its maximum, so this gives 0 to Length-1; the list needs at
    /// least one line.
    /// </summary>
    private int GetRandIndex()
    {
        return Random.Range(0, dialogues.Length);
    }

	void SetDialogue(int _index) 
    {
        textPop.text = dialogues[_index];
    }

} // class
