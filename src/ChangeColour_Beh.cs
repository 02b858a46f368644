/*
 * Recolours dice in two ways: ChangeDiceMat tints every listed material, while ChangeDiceColour
 * picks materials by index for each die mesh that GetDice found. GetDice must run after the dice
 * exist, because ChangeDiceColour walks only the array GetDice filled. Each die mesh is expected
 * to have three material slots, for base, detail and numbers.
 */
using UnityEngine;

public class ChangeColour_Beh : MonoBehaviour {

	/// <summary>
	/// ChangeDiceColour uses the same index into baseMat, detailMat and the number array for the
	/// die's type, so every array must be long enough for any index passed in.
	/// </summary>
	public Material[] baseMat;
	public Material[] detailMat;
	public Material[] numberMat_d4;
	public Material[] numberMat_d6;
	public Material[] numberMat_d8;
	public Material[] numberMat_d10;
	public Material[] numberMat_d12;
	public Material[] numberMat_d20;
	public Material[] numberMat_d6Scat;
	public Material[] numberMat_d6Art;
	public Material[] numberMat_d100;

	public GameObject[] diceInScene;

	public virtual void GetDice () {
		diceInScene = GameObject.FindGameObjectsWithTag("Dice_Mesh");
	}
	
	/// <summary>
	/// Sets the colour on the Material objects themselves, so every renderer that shares one of
	/// them changes at once. Each loop runs to its own array's length, so the arrays may differ in
	/// size.
	/// </summary>
	public virtual void ChangeDiceMat ( Color baseColour, Color detailColour, Color numberColour ){
			for (int i = 0; i < baseMat.Length;i++) {
			baseMat[i].color = baseColour;
			}
			for (int i = 0; i < detailMat.Length;i++) {
			detailMat[i].color = detailColour;
			}
			for (int i = 0; i < numberMat_d4.Length;i++) {
				numberMat_d4[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d6.Length;i++) {
				numberMat_d6[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d8.Length;i++) {
				numberMat_d8[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d10.Length;i++) {
				numberMat_d10[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d12.Length;i++) {
				numberMat_d12[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d20.Length;i++) {
				numberMat_d20[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d6Scat.Length;i++) {
				numberMat_d6Scat[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d6Art.Length;i++) {
				numberMat_d6Art[i].color = numberColour;
			}
			for (int i = 0; i < numberMat_d100.Length;i++) {
				numberMat_d100[i].color = numberColour;
			}
	}
	
	public virtual void ChangeDiceColour (int baseMaterial, int DetailMaterial, int numberMaterial ){
		for (var i= 0; i< diceInScene.Length;i++) {
			// materials hands out a copy, so the slots are set on it and it is assigned back.
			var materials = diceInScene[i].renderer.materials;
			materials[0] = baseMat[baseMaterial];
			materials[1] = detailMat[DetailMaterial];
			// The die type comes from the name of the mesh's parent object; for example, a mesh
			// under "d6_scatter" uses numberMat_d6Scat. A parent name that matches no case leaves
			// slot 2 unchanged.
			var dice = diceInScene[i].transform.parent.name;
			if (dice =="d4") {
			materials[2] = numberMat_d4[numberMaterial];}
			else if(dice =="d6")
			{ materials[2] = numberMat_d6[numberMaterial];}
			else if (dice =="d8")
			{materials[2] = numberMat_d8[numberMaterial];}
			else if(dice =="d10")
			{ materials[2] = numberMat_d10[numberMaterial];}
			else if (dice == "d12")
			{materials[2] = numberMat_d12[numberMaterial];}
			else if (dice =="d20")
			{materials[2] = numberMat_d20[numberMaterial];}
			else if (dice =="d100")
			{materials[2] = numberMat_d100[numberMaterial];}
			else if (dice =="d6_scatter"){ materials[2] = numberMat_d6Scat[numberMaterial];}
			else if (dice =="d6_artilary"){ materials[2] = numberMat_d6Art[numberMaterial];}
			diceInScene[i].renderer.materials = materials;

		}
	}
}
