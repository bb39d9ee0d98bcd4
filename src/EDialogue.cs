/*
 * Serializable dialogue speakers: DIALOGUE_GRANDMA is 0 and DIALOGUE_BOOGEYMAN is 1.
 */
using System;

[Serializable]
public enum EDialogue
{
	DIALOGUE_GRANDMA,
	DIALOGUE_BOOGEYMAN
}
