/*
 * Holds app-wide settings in static fields that other scripts read: platform, lite status, roll
 * type, volume, and dice colour and texture choices. Start sets up Unibill billing, checks the
 * full-version purchase and detects the platform. On first launch it writes the default colours to
 * PlayerPrefs before GetData reads them back. SetValues and LiteChangeColor write settings out,
 * and GetData loads them into the statics and colour vectors.
 */
using UnityEngine;

public class control : MonoBehaviour {
	static public bool appOn = false;
	public bool isLite;
	static public bool isLiteVer;
	static public bool isPC;
	static public bool firstTime;
	public Vector3 baseColour;
	public Vector3 detailColour;
	public Vector3 numberColour;
	PurchasableItem item;

	/// <summary>
	/// The first-launch defaults are a red base (1,0,0) with white detail and numbers.
	/// </summary>
	static public float baseR = 1;
	static public float baseG;
	static public float baseB;
	static public float DetailR = 1;
		static public float DetailG = 1;
		static public float DetailB = 1;
	static public int baseTex;
	static public int detailTex;
	static public int numbersTex;
	
	static public float NumbersR= 1;
	static public float NumbersG = 1;
	static public float NumbersB = 1;
	static public float volume = 1;
	static public bool mute;
	static public diceRollTypes roleType = diceRollTypes.selectDice;

	// Use this for initialization
	public virtual void Start () {


		// onInitialised only logs. CheckPurchasedFull runs straight after Initialise without
		// waiting for this event.
		Unibiller.onBillerReady += state => onInitialised(state);
		
		// start unibiller off
			Unibiller.Initialise();
		CheckPurchasedFull ();
		print ("is light version: " + isLiteVer);
		if (Application.platform ==RuntimePlatform.IPhonePlayer || Application.platform ==RuntimePlatform.Android)
		{
		isPC = false;}
		else{ isPC = true;}
		
		print ("for PC: " + isPC);


	
		// A missing key reads as 0, so this branch runs only until the flag has been stored as 1.
		if (PlayerPrefs.GetFloat("firstTime") ==0) {

						SetValues ();
						firstTime = true;
						PlayerPrefs.SetFloat("firstTime",1);
				}
				else firstTime = false;

				if (baseB < 0)
				baseB = 0;
				GetData ();

				
	}

	public virtual void onInitialised(object UnibillState) {

		Debug.Log("unibill check");
	}


	// Update is called once per frame
	public virtual void Update () {
		// Shows the purchase check's result in the Inspector flag; the check alone decides lite
		// or full.
		isLite = isLiteVer;

	}
	
		public virtual void GetData () {
			baseR= PlayerPrefs.GetFloat ("baseRed");	
			// Green is stored under the "Blue" key and blue under the "Green" key. SetValues and
			// LiteChangeColor use the same pairing, so each value comes back in its proper
			// channel.
			baseG= PlayerPrefs.GetFloat ("baseBlue");
			baseB= PlayerPrefs.GetFloat ("baseGreen");
			Mathf.Clamp (baseB,0,1);
			DetailR= PlayerPrefs.GetFloat ("DetailRed");	
			DetailG= PlayerPrefs.GetFloat ("DetailBlue");	
			DetailB= PlayerPrefs.GetFloat ("DetailGreen");	

			NumbersR= PlayerPrefs.GetFloat ("NumbersRed");	
			NumbersG= PlayerPrefs.GetFloat ("NumbersBlue");	
			NumbersB= PlayerPrefs.GetFloat ("NumbersGreen");	
			baseColour = new Vector3(baseR,baseG,baseB);
			detailColour = new Vector3(DetailR,DetailG,DetailB);
			numberColour = new Vector3(NumbersR,NumbersG,NumbersB);

			baseTex = PlayerPrefs.GetInt("baseTexture");
			detailTex = PlayerPrefs.GetInt("detailTexture");
			numbersTex = PlayerPrefs.GetInt("numbersTexture");
			
			volume =PlayerPrefs.GetFloat("volume");
		}
	
	public virtual void SetValues () {
			PlayerPrefs.SetFloat ("baseRed", baseR);	
			PlayerPrefs.SetFloat ("baseBlue", baseG);
			PlayerPrefs.SetFloat ("baseGreen", baseB);
			
			PlayerPrefs.SetFloat ("DetailRed", DetailR);	
			PlayerPrefs.SetFloat ("DetailBlue", DetailG);	
			PlayerPrefs.SetFloat ("DetailGreen", DetailB);	
			
			PlayerPrefs.SetFloat ("NumbersRed", NumbersR);	
			PlayerPrefs.SetFloat ("NumbersBlue", NumbersG);	
			PlayerPrefs.SetFloat ("NumbersGreen", NumbersB);	
			
			PlayerPrefs.SetInt ("baseTexture", baseTex);
			PlayerPrefs.SetInt ("detailTexture", detailTex);
			PlayerPrefs.SetInt ("numbersTexture", numbersTex);
			
			PlayerPrefs.SetFloat ("volume", volume);
			
			baseColour = new Vector3(baseR,baseG,baseB);
			detailColour = new Vector3(DetailR,DetailG,DetailB);
			numberColour = new Vector3(NumbersR,NumbersG,NumbersB);
	}
	
	/// <summary>
	/// Saves the given colours straight to PlayerPrefs without changing the static colour fields,
	/// so the rebuilt vectors keep the old colours until GetData reloads them. Volume is not
	/// written here.
	/// </summary>
	public virtual void LiteChangeColor ( Color @base,   Color detail,   Color number) {
			PlayerPrefs.SetFloat ("baseRed", @base.r);	
			PlayerPrefs.SetFloat ("baseBlue", @base.g);
			PlayerPrefs.SetFloat ("baseGreen", @base.b);
			
			PlayerPrefs.SetFloat ("DetailRed", detail.r);	
			PlayerPrefs.SetFloat ("DetailBlue", detail.g);	
			PlayerPrefs.SetFloat ("DetailGreen", detail.b);	
			
			PlayerPrefs.SetFloat ("NumbersRed", number.r);	
			PlayerPrefs.SetFloat ("NumbersBlue", number.g);	
			PlayerPrefs.SetFloat ("NumbersGreen", number.b);	
			
			PlayerPrefs.SetInt ("baseTexture", baseTex);
			PlayerPrefs.SetInt ("detailTexture", detailTex);
			PlayerPrefs.SetInt ("numbersTexture", numbersTex);
			baseColour = new Vector3(baseR,baseG,baseB);
			detailColour = new Vector3(DetailR,DetailG,DetailB);
			numberColour = new Vector3(NumbersR,NumbersG,NumbersB);
	}
	
		public virtual void CheckPurchasedFull () {
			item = Unibiller.GetPurchasableItemById("com.CyteZo.aDiceRollerInMyPocket.unlockFull");
			// Only a purchase count of exactly 1 unlocks the full version; 0 or any other count
			// leaves the lite version.
			if (Unibiller.GetPurchaseCount(item) == 1) {
				isLiteVer = false;
					
			}
			else {
				isLiteVer = true;
			}
	}
	
}
