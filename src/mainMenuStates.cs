/*
 * Names the states a main menu can be in.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum mainMenuStates
{
	menu,
	options,
	diceSelect,
	quit,
	colorLite,
	colour,
	splashPG,
}
