/*
 * Picks one entry of headerText at random on start, looks it up as a localization term and writes
 * the translation into the UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class HeaderTextChange : MonoBehaviour
{
    [SerializeField]
    Text textMessage;

    [SerializeField]
    string[] headerText;

    void Start()
    {
        if (headerText.Length <= 0)
        {
            Debug.Log("Length is NULL");
            return;
        }

        ChangeText();
        
    }

    void ChangeText()
    {
        // The integer Random.Range excludes its upper bound, so value always indexes the array.
        int value = Random.Range(0, headerText.Length);
        textMessage.text = ScriptLocalization.Get(headerText[value]);
    }
}
