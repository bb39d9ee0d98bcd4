/*
 * Serializable pair of a character sprite and a description string.
 */
using UnityEngine;
using System;

[System.Serializable]
public class loadingData {
	public Sprite imageCharacter;
	public string textDescription;
}
