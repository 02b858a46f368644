/*
 * Lists the roll modes; rollerMenu branches on percent and scatter.
 */
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using System;

[System.Serializable]
public enum diceRollTypes
{
	selectDice,
	selectPrefab,
	percent,
	scatter,
}
