/*
 * Lists the roll modes; rollerMenu branches on percent and scatter.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum diceRollTypes
{
	selectDice,
	selectPrefab,
	percent,
	scatter,
}
