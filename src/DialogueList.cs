/*
 * Serializable entry pairing a dialogue character and portrait with its lines of text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DialogueList {

	public EDialogue dialogueCharacter;
	public Sprite characterImage;
	public string[] dialogueText;
}
