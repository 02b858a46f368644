/*
 * Runs the dice app's front menu with Unity's immediate-mode GUI. OnGUI draws the screen that
 * curState names, and Update animates the dice wheel, drag-scrolling and a full-screen fade.
 * Buttons never switch screens directly: they set selectMenuState and isFade, and once the fade
 * reaches full cover, Update applies that state and fades back out. Overlay panels are flagged in
 * isScrollMenu and eased through scrollVar by ScrollDownFunct, and an open overlay turns the
 * buttons beneath it into inert boxes. Dice counts go through diceAmount into PlayerPrefs keys
 * before scene 1 loads, named presets live in 100 "save_N" string slots, and Unibiller events set
 * control.isLiteVer.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	/// <summary>
	/// Screen that OnGUI draws this frame. It changes only inside Update's fade switch, apart from
	/// Start.
	/// </summary>
	public mainMenuStates curState = mainMenuStates.menu;
	/// <summary>
	/// Pending screen, applied by Update once fade reaches 1. 0 is the main menu, 1 options, 5 dice
	/// selection, 6 quit and 7 loads scene 1; 2, 3 and 4 set states OnGUI does not draw.
	/// </summary>
	public int selectMenuState;
	public Font titleFont;
	public control controlScript;
	public ChangeColour_Beh colourScript;
	public GameObject dieRenderCam;
	public Texture2D header;
	public Texture2D btnRole;
	public Texture2D btnPercent;
	public Texture2D btnLeft;
	public Texture2D btnRight;
	public Texture2D diceColourBG;
	public Texture2D[] Volumetex;
	public Texture2D BlackPixel;
	public Texture2D background;
	/// <summary>
	/// Per-die counts. In manual and preset modes, indices 0..5 are D4, D6, D8, D10, D12 and D20;
	/// scatter mode uses only 0..2.
	/// </summary>
	private int[] diceAmount;
	public Texture2D btnNoDecrease;
	public Texture2D btnNoIncrease;
	public Texture2D roleHed;
	public Texture2D[] DieIcons;
	public GUIStyle guiStyle;
	public GUISkin guiSkin;
	public GUISkin awesomeSkin;
	public GameObject diceWheel;
	private bool canSwitch;
	/// <summary>
	/// Per-frame rotation step for the wheel, computed in Update's settled branch and compared
	/// against the snap and brighten thresholds.
	/// </summary>
	public float diceWheelLerp;
	/// <summary>
	/// Target wheel angle in degrees, 60 per curSelection step.
	/// </summary>
	private float actualRot;
	public int curSelection;
	public float rotSpd = 20;
	/// <summary>
	/// Cleared by an arrow press and set again once the wheel's step drops under 0.3 degrees. While
	/// false, btn_fade dims the arrows.
	/// </summary>
	private bool btn_change=true;
	private float btn_Move;
	private float btn_fade=1;
	private float btn_Scale=1;
	private bool isSliding;
	/// <summary>
	/// Scroll thumb position from 0 (top) to 1 (bottom), used both to draw the thumb and to drive
	/// slider while the thumb is dragged.
	/// </summary>
	public float sliderPer;
	/// <summary>
	/// Vertical pixel offset added to every preset row. It is clamped to 0 or below, so the list
	/// only scrolls up.
	/// </summary>
	public float slider;
	/// <summary>
	/// Factor applied to scrollVel once per frame after release, giving drag momentum that dies
	/// away.
	/// </summary>
	public float scrollDamp;
	private float sliderPos;
	private float startPos;
	private bool scrolling;
	private float scrollVel;
	private float prevMousePos;
	private float mousePos;
	private string saveName="New Name";
	/// <summary>
	/// Index of the highlighted preset row, or -1 for none. The delete and play buttons appear only
	/// when it is not -1.
	/// </summary>
	private int thisSave=-1;
	/// <summary>
	/// Number of used save slots as last counted by CheckForSave. It also serves as the index of
	/// the first free slot.
	/// </summary>
	private int saves;
	private string[] saveArr;
	private string[] nameArr;
	/// <summary>
	/// Open flag per overlay panel. 0 is the info, naming or delete panel depending on the screen;
	/// 1 purchase, 2 unlock prompt, 3 purchase spinner, 4 failure notice, 5 restore.
	/// </summary>
	public bool[] isScrollMenu;
	/// <summary>
	/// Eased 0..1 open progress for each isScrollMenu entry. Panels slide and fade by this value
	/// and are skipped entirely at exactly 0.
	/// </summary>
	public float[] scrollVar;
	public bool fadeButtons;
	/// <summary>
	/// Alpha, from 0 to 1, of the bottom action buttons on the dice screens, driven by FadeInFunct
	/// toward fadeButtons.
	/// </summary>
	private float fadeButtonFloat;
	public int scatterDie;
	public Color[] baseColour;
	public Color[] detailColour;
	public Color[] numberColour;
	/// <summary>
	/// Lite palette index last saved to "lite_colour". ColSelect is the one being previewed, and
	/// the save button greys out when the two match.
	/// </summary>
	private int curColourSelect;
	private int ColSelect;
	private bool isFade=true;
	/// <summary>
	/// Alpha of the background drawn last in OnGUI. At 1 it hides the whole menu, which is the
	/// moment Update switches screens.
	/// </summary>
	private float fade=1;
	public float fadeSpd=1;
	/// <summary>
	/// Layout scale, set so that the layout is designed for a screen 800 pixels high. On a
	/// 1600-pixel-high screen SS is 2, so a 200 * SS button is 400 pixels.
	/// </summary>
	private float SS;
	public AudioClip click;
	private Vector2 textWidth;
	/// <summary>
	/// Maximum length handed to the name TextArea. It is recomputed every frame from the rendered
	/// width of the name.
	/// </summary>
	private int CharAmount;
	/// <summary>
	/// Vertical offset of each info paragraph, filled by calculateTextHeight.
	/// </summary>
	private float[] textHeight;
	private string[] infoStrings;
	public Texture2D[] RGBbtns;
	public bool isBaseColSelection=true;
	/// <summary>
	/// Countdown in seconds between colour refreshes while the full version's options screen is
	/// shown.
	/// </summary>
	private float changeColourTimer=0.1f;
	private float arrowLerp;
	private PurchasableItem item;
	/// <summary>
	/// Set once a purchase has been started. It blocks both purchase-panel buttons until
	/// onCancelled or StopFail clears it.
	/// </summary>
	private bool lockBtn;
	/// <summary>
	/// Spinner angle in degrees, advanced by UpdateMenu and zeroed by checkLaterMenu.
	/// </summary>
	private float rotate;

	/// <summary>
	/// Allocates five-slot overlay arrays. Start replaces them with ten-slot arrays, which leaves
	/// room for overlay index 5.
	/// </summary>
	public menu()
	{
		isScrollMenu = new bool[5];
		scrollVar = new float[5];
		textHeight = new float[10];
		infoStrings = new string[10];
	}

	public virtual void Start()
	{
		selectMenuState = 0;
		fade = 1;
		isFade = false;
		// Puts the die render camera at x = -5, the same position the return to the main menu
		// uses. Entering options moves it to x = 10.
		Vector3 position = dieRenderCam.transform.position;
		position.x = -5;
		dieRenderCam.transform.position = position;
		// Both helper components are looked up on this object or its children. Every colour call
		// below goes through them, so they must exist before colourChange runs.
		controlScript = (control)gameObject.GetComponentInChildren(typeof(control));
		colourScript = (ChangeColour_Beh)gameObject.GetComponentInChildren(typeof(ChangeColour_Beh));
		colourChange();
		// Sets control.isLiteVer from the stored purchase count before any screen draws a lite or
		// full layout.
		CheckFullVersion();
		// diceAmount has to be allocated before resetVal, which zeroes it element by element.
		diceAmount = new int[6];
		isScrollMenu = new bool[10];
		scrollVar = new float[10];
		resetVal();
		thisSave = -1;
		curState = mainMenuStates.menu;
		// On first run, every save slot gets the empty-slot marker so that CheckForSave counts
		// zero presets.
		if (control.firstTime)
			CreateAllSaves();
		SS = Screen.height / 800f;
		// Billing callbacks run outside OnGUI. They only set flags and fade state, and the next
		// GUI pass reads those.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseComplete += onPurchased;
	}

	public virtual void OnGUI()
	{
		// Draws a screen-height square background centred horizontally, behind every menu screen.
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.height / 2, 0, Screen.height, Screen.height), background);
		GUI.skin = awesomeSkin;
		if (curState == mainMenuStates.menu)
			MainMenu();
		else if (curState == mainMenuStates.options)
			OptionsMenu();
		else if (curState == mainMenuStates.diceSelect)
			DiceSelectionMenu();
		// The fade cover is drawn after the active screen so that it sits on top of it. Its alpha
		// rises to hide the screen during a switch.
		GUI.color = new Color(1, 1, 1, fade);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.K))
		{
			PlayerPrefs.DeleteAll();
			// The slots get the empty-slot marker back, or every one of them would count as used.
			CreateAllSaves();
			Debug.Log("delete");
		}
		if (curState == mainMenuStates.options)
		{
			if (!control.isLiteVer)
			{
				// Every 0.1 seconds, the dice material is reset from control's colour values so
				// that the slider edits in ProColourMenu show on the dice.
				changeColourTimer -= Time.deltaTime;
				if (changeColourTimer <= 0)
				{
					colourChange();
					changeColourTimer = 0.1f;
				}
			}
			// Example: curSelection 3 gives a target of 180 degrees.
			actualRot = 60 * curSelection;
			// eulerAngles.z reads back in the range 0..360, so a wheel above 270 with a low target
			// steps across the 360 seam. With curSelection 0, z = 350, rotSpd = 20 and a frame of
			// 0.02 s, the step is (350 - 360 + 0) / 2 * 20 * 0.02 = -2, giving 352. Reaching 360
			// snaps the wheel to 0, which hands it to the plain branch.
			if (curSelection <= 2 && !(diceWheel.transform.eulerAngles.z <= 270))
			{
				Vector3 eulerAngles = diceWheel.transform.eulerAngles;
				eulerAngles.z = diceWheel.transform.eulerAngles.z - (diceWheel.transform.eulerAngles.z - 360 + actualRot) / 2 * rotSpd * Time.deltaTime;
				diceWheel.transform.eulerAngles = eulerAngles;
				if (!(diceWheel.transform.eulerAngles.z < 360))
				{
					Vector3 eulerAngles2 = diceWheel.transform.eulerAngles;
					eulerAngles2.z = 0;
					diceWheel.transform.eulerAngles = eulerAngles2;
				}
			}
			else if (curSelection >= 4 && !(diceWheel.transform.eulerAngles.z > 90))
			{
				Vector3 eulerAngles3 = diceWheel.transform.eulerAngles;
				eulerAngles3.z = diceWheel.transform.eulerAngles.z - (diceWheel.transform.eulerAngles.z - (actualRot - 360)) / 2 * rotSpd * Time.deltaTime;
				diceWheel.transform.eulerAngles = eulerAngles3;
				if (!(diceWheel.transform.eulerAngles.z > 0))
				{
					Vector3 eulerAngles4 = diceWheel.transform.eulerAngles;
					eulerAngles4.z = 360;
					diceWheel.transform.eulerAngles = eulerAngles4;
				}
			}
			else
			{
				// The step is half the remaining angle, times rotSpd and the frame time. For z =
				// 180, target 120, rotSpd 20 and 0.02 s, it is 60 / 2 * 0.4 = 12 degrees.
				diceWheelLerp = (diceWheel.transform.eulerAngles.z - actualRot) / 2 * rotSpd * Time.deltaTime;
				// A step under 0.05 degrees snaps the wheel to the target and sets canSwitch,
				// which is what lets the arrow buttons in OptionsMenu act again.
				if (!(diceWheelLerp >= 0.05f) && !(diceWheelLerp <= -0.05f))
				{
					Vector3 eulerAngles5 = diceWheel.transform.eulerAngles;
					eulerAngles5.z = actualRot;
					diceWheel.transform.eulerAngles = eulerAngles5;
					canSwitch = true;
				}
				else
				{
					Vector3 eulerAngles6 = diceWheel.transform.eulerAngles;
					eulerAngles6.z = diceWheel.transform.eulerAngles.z - diceWheelLerp;
					diceWheel.transform.eulerAngles = eulerAngles6;
					canSwitch = false;
					if (!(diceWheelLerp >= 0.3f) && !(diceWheelLerp <= -0.3f) && !btn_change)
						btn_change = true;
				}
			}
			// The arrows dim toward 0.6 at 2 per second while the wheel turns and brighten back
			// past 1 at 4 per second.
			if (!btn_change)
			{
				if (!(btn_fade < 0.6f))
					btn_fade -= 2 * Time.deltaTime;
			}
			else if (!(btn_fade > 1))
				btn_fade += 4 * Time.deltaTime;
		}
		if (curState == mainMenuStates.diceSelect)
		{
			// Drag handling only matters once six or more presets overflow the visible list. Fewer
			// than six resets the scroll below.
			if (saves >= 6)
			{
				if (!isSliding)
				{
					if (Input.GetMouseButtonDown(0))
					{
						print(0);
						// Input.mousePosition counts y from the bottom, while GUI rectangles count
						// from the top. The test accepts a press between width / 2 + 170 * SS and
						// + 210 * SS across, and between 140 * SS and 500 * SS below the top,
						// which is the scroll bar column drawn in prefabSelect.
						if (!(Input.mousePosition.x >= (float)Screen.width / 2 + 210 * SS) && !(Input.mousePosition.y >= Screen.height - 140 * SS))
						{
							print(1);
							if (!(Input.mousePosition.x <= (float)Screen.width / 2 + 170 * SS) && !(Input.mousePosition.y <= Screen.height - 500 * SS))
							{
								print(2);
								isSliding = true;
							}
						}
					}
					// Outside the bar, a press drags the list itself, and the momentum left after
					// release decays by scrollDamp each frame.
					SliderMovement();
					scrollVel *= scrollDamp;
				}
				else
				{
					// Release is detected by mouse-up on PC and by the first touch ending on other
					// platforms.
					if (control.isPC)
					{
						if (Input.GetMouseButtonUp(0))
						{
							isSliding = false;
							scrolling = false;
						}
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						isSliding = false;
						scrolling = false;
					}
					// While the bar is held, the list position follows the pointer directly
					// through the bar mapping.
					SliderBarMovement();
				}
			}
			else if (slider != 0 || sliderPer != 0)
			{
				slider = 0;
				sliderPer = 0;
				SliderBarMovement();
				SliderMovement();
			}
		}
		if (isFade)
		{
			// fade climbs at fadeSpd per second. When it reaches 1, the screen is fully covered
			// and the pending state is applied.
			if (!(fade > 1))
				fade += fadeSpd * Time.deltaTime;
			if (!(fade < 1))
			{
				switch (selectMenuState)
				{
					// The return to the main menu clears the stored dice counts and reloads and
					// reapplies colours through controlScript.GetData and colourChange. It also
					// closes overlays 0-3 along with their animation progress, so no panel is
					// still half open behind the menu.
					case 0:
						curState = mainMenuStates.menu;
						isFade = false;
						resetVal();
						controlScript.GetData();
						colourChange();
						isScrollMenu[0] = false;
						isScrollMenu[1] = false;
						isScrollMenu[2] = false;
						isScrollMenu[3] = false;
						scrollVar[0] = 0;
						scrollVar[1] = 0;
						scrollVar[2] = 0;
						scrollVar[3] = 0;
						Vector3 position = dieRenderCam.transform.position;
						position.x = -5;
						dieRenderCam.transform.position = position;
						break;
					case 1:
						curState = mainMenuStates.options;
						// The lite version re-applies the saved palette entry, so that an unsaved
						// preview from a previous visit is dropped.
						if (control.isLiteVer)
						{
							ColSelect = PlayerPrefs.GetInt("lite_colour");
							controlScript.LiteChangeColor(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
							colourScript.ChangeDiceMat(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
						}
						isFade = false;
						Vector3 position2 = dieRenderCam.transform.position;
						position2.x = 10;
						dieRenderCam.transform.position = position2;
						break;
					case 2:
						curState = mainMenuStates.colorLite;
						isFade = false;
						break;
					case 3:
						curState = mainMenuStates.colour;
						if (control.isLiteVer)
						{
							ColSelect = PlayerPrefs.GetInt("lite_colour");
							controlScript.LiteChangeColor(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
							colourScript.ChangeDiceMat(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
						}
						isFade = false;
						break;
					case 4:
						curState = mainMenuStates.splashPG;
						isFade = false;
						break;
					case 5:
						curState = mainMenuStates.diceSelect;
						isFade = false;
						break;
					// Quit leaves isFade set, so the cover stays up while the application closes.
					case 6:
						curState = mainMenuStates.quit;
						Application.Quit();
						break;
					// Before scene 1 loads, the lite version re-applies its saved palette. The
					// dice counts written by the selection screens stay in PlayerPrefs for the
					// next scene.
					case 7:
						if (control.isLiteVer)
						{
							ColSelect = PlayerPrefs.GetInt("lite_colour");
							controlScript.LiteChangeColor(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
							colourScript.ChangeDiceMat(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
						}
						Application.LoadLevel(1);
						break;
					default:
						Debug.Log("menu select err");
						break;
				}
			}
		}
		else if (!(fade < 0))
			fade -= fadeSpd * Time.deltaTime;
	}

	/// <summary>
	/// Draws the title and the six main buttons. While overlay 0, 1 or 2 is open, the same layout
	/// is drawn with boxes and labels only, so taps behind a panel do nothing.
	/// </summary>
	public virtual void MainMenu()
	{
		GUI.skin = awesomeSkin;
		GUI.Box(new Rect(Screen.width / 2 - 230 * SS, Screen.height / 2 - 350 * SS, 160 * SS, 160 * SS), header, guiStyle);
		GUI.skin.label.fontSize = (int)(50 * SS);
		GUI.skin.label.font = titleFont;
		GUI.Label(new Rect(Screen.width / 2 - 80 * SS, Screen.height / 2 - 320 * SS, 400 * SS, 150 * SS), "Dice Bag");
		GUI.Label(new Rect(Screen.width / 2 - 80 * SS, Screen.height / 2 - 260 * SS, 400 * SS, 150 * SS), "In My Pocket");
		if (isScrollMenu[0] || isScrollMenu[1] || isScrollMenu[2])
		{
			GUI.skin.GetStyle("otherIconWhite").fontSize = (int)(160 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "a", "otherIconWhite");
			GUI.skin.GetStyle("otherIconWhite").fontSize = (int)(155 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 45 * SS, 200 * SS, 200 * SS), "b", "otherIconWhite");
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(165 * SS);
			GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			GUI.Label(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), "\uF05B ", "whiteIcon");
			GUI.skin.button.fontSize = (int)(145 * SS);
			if (control.isLiteVer)
			{
				// This grey box and the button over it have no handler, so the button stays inert
				// while a panel is open.
				GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "grayBtn");
				GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "\uF07C ");
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
				GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "\uF07C ");
			}
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(60 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), string.Empty, "yellowBtn");
			GUI.Label(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), "\uF013 ", "whiteIcon");
			GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), string.Empty, "blueBtn");
			GUI.Label(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), "\uF129 ", "whiteIcon");
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(50 * SS);
			GUI.Box(new Rect(Screen.width / 2 + 150 * SS, 20 * SS, 60 * SS, 60 * SS), string.Empty, "redBtn");
			GUI.Label(new Rect(Screen.width / 2 + 150 * SS, 20 * SS, 60 * SS, 60 * SS), "\uF00D ", "whiteIcon");
		}
		else
		{
			GUI.skin.GetStyle("otherIconWhite").fontSize = (int)(160 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			// Manual dice selection: control.roleType picks which selection screen
			// DiceSelectionMenu will draw after the fade.
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "a", "otherIconWhite"))
			{
				control.roleType = diceRollTypes.selectDice;
				selectMenuState = 5;
				isFade = true;
				clickIn();
			}
			GUI.skin.GetStyle("otherIconWhite").fontSize = (int)(155 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			// Percentile roll: the counts for two dice are stored as 1, and state 7 loads scene 1
			// directly, skipping the selection screen.
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 45 * SS, 200 * SS, 200 * SS), "b", "otherIconWhite"))
			{
				control.roleType = diceRollTypes.percent;
				selectMenuState = 7;
				PlayerPrefs.SetInt("dhundInt", 1);
				PlayerPrefs.SetInt("dtenInt", 1);
				isFade = true;
				clickIn();
			}
			GUI.skin.button.fontSize = (int)(165 * SS);
			GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 50 * SS, 200 * SS, 200 * SS), "\uF05B "))
			{
				control.roleType = diceRollTypes.scatter;
				selectMenuState = 5;
				isFade = true;
				clickIn();
			}
			GUI.skin.button.fontSize = (int)(145 * SS);
			// In the lite version, the presets button opens the unlock prompt instead of the
			// preset list.
			if (control.isLiteVer)
			{
				GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "\uF07C "))
				{
					clickIn();
					isScrollMenu[2] = true;
					ScrollDownFunct(2);
				}
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 - 170 * SS, 200 * SS, 200 * SS), "\uF07C "))
				{
					// Full version: the preset screen needs saves and nameArr filled before it
					// draws, and slider is reset so the list opens at its top.
					control.roleType = diceRollTypes.selectPrefab;
					selectMenuState = 5;
					isFade = true;
					clickIn();
					CheckForSave();
					GetSaveName();
					slider = 0;
				}
			}
			GUI.skin.button.fontSize = (int)(60 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), string.Empty, "yellowBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), "\uF013 "))
			{
				selectMenuState = 1;
				isFade = true;
				if (control.isLiteVer)
					ColSelect = PlayerPrefs.GetInt("lite_colour");
				clickIn();
			}
			GUI.Box(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), string.Empty, "blueBtn");
			// Opens the info panel. The paragraph offsets are measured here because they depend on
			// the current SS and font size.
			if (GUI.Button(new Rect(Screen.width / 2 + 10 * SS, Screen.height / 2 + 270 * SS, 200 * SS, 75 * SS), "\uF129 "))
			{
				isScrollMenu[0] = true;
				calculateTextHeight();
				clickIn();
			}
			GUI.skin.button.fontSize = (int)(50 * SS);
			GUI.Box(new Rect(Screen.width / 2 + 150 * SS, 20 * SS, 60 * SS, 60 * SS), string.Empty, "redBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 150 * SS, 20 * SS, 60 * SS, 60 * SS), "\uF00D "))
			{
				selectMenuState = 6;
				isFade = true;
				clickOut();
			}
		}
		// Overlays are drawn after the buttons so that they layer on top of them.
		MainScrollMenu();
		unlockScrollMenu();
	}

	public virtual void MainScrollMenu()
	{
		ScrollDownFunct(0);
		if (scrollVar[0] != 0)
		{
			GUI.color = new Color(1, 1, 1, scrollVar[0] * 0.7f);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackPixel);
			GUI.color = new Color(1, 1, 1, 1);
			// The vertical offset 810 * SS * (1 - scrollVar[0]) slides the panel down from above
			// the screen. At scrollVar 0.5 and SS 1, it sits 405 pixels above its resting place.
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 380 * SS - (810 * SS - 810 * SS * scrollVar[0]), 420 * SS, 610 * SS), "\uF014 ", "whiteBtn");
			GUI.skin.GetStyle("infoText").fontSize = (int)(18 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[0] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[0], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[1] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[1], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[2] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[2], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[3] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[3], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[4] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[4], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[5] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[5], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[6] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[6], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[7] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[7], "infoText");
			// The last two lines are right-aligned. Alignment lives on the shared skin style, so
			// it is put back to left at once, before anything else draws with infoText.
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperRight;
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[8] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[8], "infoText");
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 380 * SS + textHeight[9] - (800 * SS - 800 * SS * scrollVar[0]), 400 * SS, 590 * SS), infoStrings[9], "infoText");
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperLeft;
			GUI.skin.box.fontSize = (int)(30 * SS);
			GUI.skin.GetStyle("otherIconBlack").fontSize = (int)(30 * SS);
			// The black icons are placed at the same textHeight offsets as their paragraphs, in
			// the blank space left by each paragraph's leading spaces.
			GUI.color = new Color(0, 0, 0, 1);
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 390 * SS + textHeight[2] - (800 * SS - 800 * SS * scrollVar[0]), 30 * SS, 30 * SS), "a", "otherIconBlack");
			GUI.skin.box.fontSize = (int)(26 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 205 * SS, Screen.height / 2 - 384 * SS + textHeight[3] - (800 * SS - 800 * SS * scrollVar[0]), 50 * SS, 50 * SS), "\uF07C ");
			GUI.skin.GetStyle("otherIconBlack").fontSize = (int)(27 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 384 * SS + textHeight[4] - (800 * SS - 800 * SS * scrollVar[0]), 30 * SS, 30 * SS), "b", "otherIconBlack");
			GUI.skin.box.fontSize = (int)(30 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 205 * SS, Screen.height / 2 - 390 * SS + textHeight[5] - (800 * SS - 800 * SS * scrollVar[0]), 50 * SS, 50 * SS), "\uF05B ");
			GUI.Box(new Rect(Screen.width / 2 - 205 * SS, Screen.height / 2 - 388 * SS + textHeight[6] - (800 * SS - 800 * SS * scrollVar[0]), 50 * SS, 50 * SS), "\uF013 ");
			GUI.Box(new Rect(Screen.width / 2 - 205 * SS, Screen.height / 2 - 388 * SS + textHeight[7] - (800 * SS - 800 * SS * scrollVar[0]), 50 * SS, 50 * SS), "\uF019 ");
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.color = new Color(1, 1, 1, 1);
			// The back button is drawn rotated -90 degrees about a fixed pivot. The +90 call
			// afterwards must match it, or everything drawn later would stay rotated.
			GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS - (810 * SS - 810 * SS * scrollVar[0]) * -1, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "yellowBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS - (810 * SS - 810 * SS * scrollVar[0]) * -1, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 "))
			{
				isScrollMenu[0] = false;
				clickOut();
			}
			GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
		}
	}

	/// <summary>
	/// Must run inside a GUI call because it reads GUI.skin, and after the infoText font size is
	/// set, since CalcHeight measures with it. Each textHeight[k] is the wrapped height, at width
	/// 400 * SS, of all the paragraphs before k joined with the same separators, so paragraph k
	/// starts where the text above it ends.
	/// </summary>
	public virtual void calculateTextHeight()
	{
		GUI.skin.GetStyle("infoText").fontSize = (int)(18 * SS);
		infoStrings[0] = "Thankyou for downloading our App";
		infoStrings[1] = "This dice roller has a few functions";
		infoStrings[2] = "                      - Choose the amount of dice you want to roll, you can also save the dice selected as a preset.";
		infoStrings[3] = "                       - This is where you can acess your saved dice presets";
		infoStrings[4] = "                       - Roll the percentage dice.";
		infoStrings[5] = "                      - This is for those rolls that require precision. Choose the amount of dice needed to roll alongside a directional dice.";
		infoStrings[6] = "                      - Use this to adjust the colours of your dice and change the game volume.";
		infoStrings[7] = "                       - This restores your transactions.";
		infoStrings[8] = "Developed By Telririo.";
		infoStrings[9] = "Copywrite 2014";
		textHeight[0] = 0;
		textHeight[1] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n"), 400 * SS);
		textHeight[2] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n"), 400 * SS);
		textHeight[3] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n"), 400 * SS);
		textHeight[4] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n"), 400 * SS);
		textHeight[5] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n" + infoStrings[4] + "\n\n"), 400 * SS);
		textHeight[6] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n" + infoStrings[4] + "\n\n" + "\n\n" + infoStrings[5] + string.Empty), 400 * SS);
		textHeight[7] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n" + infoStrings[4] + "\n\n" + "\n\n" + infoStrings[5] + string.Empty + infoStrings[6] + "\n\n"), 400 * SS);
		textHeight[8] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n" + infoStrings[4] + "\n\n" + "\n\n" + infoStrings[5] + string.Empty + infoStrings[6] + "\n\n" + infoStrings[7] + "\n\n"), 400 * SS);
		textHeight[9] = GUI.skin.GetStyle("infoText").CalcHeight(new GUIContent(infoStrings[0] + "\n" + infoStrings[1] + "\n\n" + infoStrings[2] + "\n\n" + infoStrings[3] + "\n\n" + infoStrings[4] + "\n\n" + "\n\n" + infoStrings[5] + string.Empty + infoStrings[6] + "\n\n" + infoStrings[7] + "\n\n" + infoStrings[8] + "\n"), 400 * SS);
	}

	/// <summary>
	/// Lite unlock prompt, drawn whenever overlay 2 is open or still closing. The buy button inside
	/// it slides with the panel.
	/// </summary>
	public virtual void unlockScrollMenu()
	{
		ScrollDownFunct(2);
		if (scrollVar[2] != 0)
		{
			GUI.color = new Color(1, 1, 1, scrollVar[2] * 0.7f);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackPixel);
			GUI.color = new Color(1, 1, 1, 1);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 380 * SS - (810 * SS - 810 * SS * scrollVar[2]), 420 * SS, 610 * SS), "\uF014 ", "whiteBtn");
			GUI.skin.GetStyle("infoText").fontSize = (int)(30 * SS);
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperCenter;
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 300 * SS - (800 * SS - 800 * SS * scrollVar[2]), 400 * SS, 590 * SS), "Buy the full version\nto unlock\ndice Prefabs\nand\ncustom coloured dice.", "infoText");
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperLeft;
			GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS - (810 * SS - 810 * SS * scrollVar[2]) * -1, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "yellowBtn");
			// While the purchase panel is open on top, the back button is only a label, so it
			// cannot close the prompt underneath.
			if (isScrollMenu[1])
			{
				GUI.skin.GetStyle("whiteIcon").fontSize = (int)(110 * SS);
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS - (810 * SS - 810 * SS * scrollVar[2]) * -1, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 ", "whiteIcon");
			}
			else
			{
				GUI.skin.button.fontSize = (int)(110 * SS);
				if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS - (810 * SS - 810 * SS * scrollVar[2]) * -1, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 "))
				{
					isScrollMenu[2] = false;
					clickOut();
				}
			}
			GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			// Passing the panel's slide offset makes the buy button move up and down together with
			// the panel.
			GoFullPurchase(800 * SS - 800 * SS * scrollVar[2]);
		}
	}

	public virtual void OptionsMenu()
	{
		OptionMenuButtons();
		// OnGUI runs for several events per frame, so rendering the die camera only on Repaint
		// draws the dice once per frame into the GUI.
		if (Event.current.type == EventType.Repaint)
			dieRenderCam.camera.Render();
		GUI.skin.box.fontSize = (int)(120 * SS);
		GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 10 * SS, 200 * SS, 200 * SS), "\uF013 ");
		GUI.color = new Color(btn_fade, btn_fade, btn_fade, 1);
		// The arrows only act once the wheel has settled and canSwitch is set. Left wraps from
		// below 0 to 5, and right wraps from above 6 to 1.
		if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 210 * SS, 90 * SS, 90 * SS), btnLeft, guiStyle) && canSwitch)
		{
			curSelection--;
			btn_change = false;
			if (curSelection < 0)
				curSelection = 5;
			clickIn();
		}
		if (GUI.Button(new Rect(Screen.width / 2 + 120 * SS, Screen.height / 2 - 210 * SS, 90 * SS, 90 * SS), btnRight, guiStyle) && canSwitch)
		{
			curSelection++;
			btn_change = false;
			if (curSelection > 6)
				curSelection = 1;
			clickIn();
		}
		GUI.color = new Color(1, 1, 1, 1);
		// Lite shows the fixed five-colour palette, and the full version shows the RGB sliders.
		if (control.isLiteVer)
			LiteColourMenu();
		else
			ProColourMenu();
		Volume();
		if (control.isLiteVer)
			GoFullPurchase(0);
		// The restore overlay is drawn last, so that its full-screen panel covers everything above
		// it.
		RestoreTransactionsMenu();
	}

	public virtual void OptionMenuButtons()
	{
		GUI.skin = awesomeSkin;
		GUI.skin.button.fontSize = (int)(110 * SS);
		GUI.skin.GetStyle("whiteIcon").fontSize = (int)(110 * SS);
		// While the purchase panel or the failure notice is open, the three bottom buttons are
		// drawn as inert boxes.
		if (isScrollMenu[1] || isScrollMenu[4])
		{
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(110 * SS);
			GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "yellowBtn");
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 ", "whiteIcon");
			GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			// The save button is greyed when there is nothing new to save. In the lite version
			// that means the previewed palette entry equals the saved one.
			if (curColourSelect == ColSelect)
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1);
			else
				GUI.color = new Color(1, 1, 1, 1);
			GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
			GUI.Label(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 ", "whiteIcon");
			GUI.color = new Color(1, 1, 1, 1);
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "blueBtn");
			GUI.Label(new Rect(Screen.width / 2 + 78 * SS, Screen.height - 137 * SS, 130 * SS, 130 * SS), "\uF019 ", "whiteIcon");
		}
		else
		{
			GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "yellowBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 "))
			{
				// Back to the main menu. The lite version also stores ColSelect under
				// "curLiteColSelect", and resetVal clears the dice counts.
				selectMenuState = 0;
				isFade = true;
				if (control.isLiteVer)
					PlayerPrefs.SetInt("curLiteColSelect", ColSelect);
				resetVal();
				clickOut();
			}
			GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
			if (control.isLiteVer)
			{
				if (curColourSelect == ColSelect)
					GUI.color = new Color(0.5f, 0.5f, 0.5f, 1);
				else
					GUI.color = new Color(1, 1, 1, 1);
				GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 "))
				{
					// Saving the lite colour both persists the palette index and applies it to the
					// dice material.
					curColourSelect = ColSelect;
					PlayerPrefs.SetInt("lite_colour", curColourSelect);
					colourScript.ChangeDiceMat(baseColour[curColourSelect], detailColour[curColourSelect], numberColour[curColourSelect]);
					clickNow();
				}
				GUI.color = new Color(1, 1, 1, 1);
			}
			else
			{
				// In the full version, the save button greys out when controlScript's stored base
				// and number colours already equal control's current values.
				if (controlScript.baseColour == new Vector3(control.baseR, control.baseG, control.baseB) && controlScript.numberColour == new Vector3(control.NumbersR, control.NumbersG, control.NumbersB))
					GUI.color = new Color(0.5f, 0.5f, 0.5f, 1);
				else
					GUI.color = new Color(1, 1, 1, 1);
				GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 "))
				{
					controlScript.SetValues();
					clickNow();
				}
				GUI.color = new Color(1, 1, 1, 1);
			}
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "blueBtn");
			GUI.Label(new Rect(Screen.width / 2 + 78 * SS, Screen.height - 137 * SS, 130 * SS, 130 * SS), "\uF019 ", "whiteIcon");
			// An empty button laid over the label catches the tap that opens the restore
			// confirmation.
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty))
			{
				isScrollMenu[5] = true;
				print("button hit " + isScrollMenu[5]);
				clickNow();
			}
		}
	}

	/// <summary>
	/// Draws the volume toggle. The bars are stacked textures chosen by threshold: a volume of 0.5
	/// draws Volumetex 0 and 1, and 1 draws all four. Volumetex 4 is added only at 0.
	/// </summary>
	public virtual void Volume()
	{
		GUI.skin = awesomeSkin;
		if (control.volume == 0)
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 130 * SS, 80 * SS, 80 * SS), string.Empty, "grayBtn");
		else
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 130 * SS, 80 * SS, 80 * SS), string.Empty, "greenBtn");
		GUI.color = new Color(0, 0, 0, 1);
		if (!(control.volume < 0))
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 + 140 * SS, 60 * SS, 60 * SS), Volumetex[0]);
		if (!(control.volume <= 0.3f))
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 + 140 * SS, 60 * SS, 60 * SS), Volumetex[1]);
		if (!(control.volume <= 0.6f))
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 + 140 * SS, 60 * SS, 60 * SS), Volumetex[2]);
		if (!(control.volume <= 0.9f))
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 + 140 * SS, 60 * SS, 60 * SS), Volumetex[3]);
		GUI.color = new Color(1, 1, 1, 1);
		// Tapping toggles between 0 and 1. The click plays only when turning the sound on, and
		// only after volume is set, because clickIn takes its volume from control.volume.
		if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 140 * SS, 100 * SS, 80 * SS), string.Empty, guiStyle))
		{
			if (control.volume == 0)
			{
				control.volume = 1;
				clickIn();
			}
			else
				control.volume = 0;
		}
		GUI.skin = guiSkin;
		if (control.volume == 0)
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 + 140 * SS, 60 * SS, 60 * SS), Volumetex[4]);
		GUI.color = new Color(1, 1, 1, 1);
	}

	public virtual void LiteColourMenu()
	{
		// Hidden once the restore panel is at least 90% open, since that panel covers the screen.
		if (!(scrollVar[5] >= 0.9f))
		{
			// Five palette swatches spaced 84 * SS apart, starting at width / 2 - 210 * SS. The
			// entry being previewed gets the green frame.
			for (int i = 0; i < 5; i++)
			{
				if (i == ColSelect)
					GUI.Box(new Rect(Screen.width / 2 - 210 * SS + 84 * SS * i, Screen.height / 2 - 60 * SS, 74 * SS, 74 * SS), string.Empty, "greenBtn");
				else
					GUI.Box(new Rect(Screen.width / 2 - 210 * SS + 84 * SS * i, Screen.height / 2 - 60 * SS, 74 * SS, 74 * SS), string.Empty, "grayBtn");
				// Picking a swatch only previews it on the dice. It is written to PlayerPrefs when
				// the save button in OptionMenuButtons is pressed.
				if (!isScrollMenu[1] && GUI.Button(new Rect(Screen.width / 2 - 210 * SS + 84 * SS * i, Screen.height / 2 - 60 * SS, 74 * SS, 74 * SS), string.Empty) && canSwitch)
				{
					ColSelect = i;
					controlScript.LiteChangeColor(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
					colourScript.ChangeDiceMat(baseColour[ColSelect], detailColour[ColSelect], numberColour[ColSelect]);
					clickIn();
				}
				GUI.color = baseColour[i];
				GUI.DrawTexture(new Rect(Screen.width / 2 - 203 * SS + 84 * SS * i, Screen.height / 2 - 54 * SS, 60 * SS, 60 * SS), RGBbtns[5]);
				GUI.color = numberColour[i];
				GUI.skin.GetStyle("whiteText").fontSize = (int)(45 * SS);
				GUI.Box(new Rect(Screen.width / 2 - 205 * SS + 84 * SS * i, Screen.height / 2 - 59 * SS, 60 * SS, 60 * SS), "6", "whiteText");
				GUI.color = new Color(1, 1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Full-version colour editor. Two toggles choose whether the three sliders edit the dice base
	/// colour or the number colour, and a preview swatch shows the current pair.
	/// </summary>
	public virtual void ProColourMenu()
	{
		if (!(scrollVar[5] >= 0.9f))
		{
			if (isBaseColSelection)
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 60 * SS, 80 * SS, 80 * SS), string.Empty, "greenBtn");
			else
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 60 * SS, 80 * SS, 80 * SS), string.Empty, "grayBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 60 * SS, 80 * SS, 80 * SS), string.Empty, guiStyle))
				isBaseColSelection = true;
			GUI.color = new Color(control.baseR, control.baseG, control.baseB, 1);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 50 * SS, 60 * SS, 60 * SS), RGBbtns[4]);
			GUI.color = new Color(1, 1, 1, 1);
			if (!isBaseColSelection)
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 30 * SS, 80 * SS, 80 * SS), string.Empty, "greenBtn");
			else
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 30 * SS, 80 * SS, 80 * SS), string.Empty, "grayBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 + 30 * SS, 80 * SS, 80 * SS), string.Empty, guiStyle))
				isBaseColSelection = false;
			GUI.skin.GetStyle("whiteText").fontSize = (int)(45 * SS);
			GUI.color = new Color(control.baseR, control.baseG, control.baseB, 1);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 195 * SS, Screen.height / 2 + 45 * SS, 50 * SS, 50 * SS), RGBbtns[5]);
			GUI.color = new Color(control.NumbersR, control.NumbersG, control.NumbersB, 1);
			GUI.Box(new Rect(Screen.width / 2 - 195 * SS, Screen.height / 2 + 42 * SS, 50 * SS, 50 * SS), "6", "whiteText");
			GUI.color = new Color(1, 1, 1, 1);
			GUI.skin = guiSkin;
			GUI.skin.horizontalSlider.fixedHeight = 36 * SS;
			GUI.skin.horizontalSliderThumb.fixedHeight = 36 * SS;
			GUI.skin.horizontalSliderThumb.fixedWidth = 36 * SS;
			if (isBaseColSelection)
			{
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[0];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[0];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[0];
				// The sliders write control's colour values directly, and Update's 0.1-second
				// timer carries them onto the dice.
				control.baseR = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 0, 320 * SS, 60 * SS), control.baseR, 0, 1);
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[1];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[1];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[1];
				control.baseG = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 1, 320 * SS, 60 * SS), control.baseG, 0, 1);
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[2];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[2];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[2];
				control.baseB = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 2, 320 * SS, 60 * SS), control.baseB, 0, 1);
			}
			else
			{
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[0];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[0];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[0];
				control.NumbersR = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 0, 320 * SS, 60 * SS), control.NumbersR, 0, 1);
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[1];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[1];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[1];
				control.NumbersG = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 1, 320 * SS, 60 * SS), control.NumbersG, 0, 1);
				GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[2];
				GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[2];
				GUI.skin.horizontalSliderThumb.active.background = RGBbtns[2];
				control.NumbersB = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 110 * SS, Screen.height / 2 - 60 * SS + 60 * SS * 2, 320 * SS, 60 * SS), control.NumbersB, 0, 1);
			}
			// The thumb textures are shared skin state, so they are reset to RGBbtns[3] once the
			// three coloured sliders are done.
			GUI.skin.horizontalSliderThumb.normal.background = RGBbtns[3];
			GUI.skin.horizontalSliderThumb.hover.background = RGBbtns[3];
			GUI.skin.horizontalSliderThumb.active.background = RGBbtns[3];
			// GUI.skin = null returns to Unity's default skin for whatever draws next.
			GUI.skin = null;
			guiStyle.alignment = TextAnchor.UpperLeft;
			GUI.color = new Color(1, 1, 1, 1);
		}
	}

	public virtual void colourChange()
	{
		// The detail colour is passed with alpha 0, while base and numbers use alpha 1.
		colourScript.ChangeDiceMat(new Color(control.baseR, control.baseG, control.baseB, 1), new Color(control.DetailR, control.DetailG, control.DetailB, 0), new Color(control.NumbersR, control.NumbersG, control.NumbersB, 1));
	}

	public virtual void RestoreTransactionsMenu()
	{
		ScrollDownFunct(5);
		if (scrollVar[5] != 0)
		{
			GUI.skin = awesomeSkin;
			GUI.color = new Color(1, 1, 1, scrollVar[5]);
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), string.Empty, "whiteBtn");
			GUI.color = new Color(1, 1, 1, 1);
			GUI.skin.GetStyle("infoText").fontSize = (int)(60 * SS);
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperCenter;
			// Slides in from 550 * SS above the screen as scrollVar[5] rises, over a backdrop
			// whose alpha follows it.
			GUI.Box(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 260 * SS - (550 * SS - 550 * SS * scrollVar[5]), 420 * SS, 300 * SS), "Restore\ntransactions", "infoText");
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperLeft;
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[5]), 130 * SS, 130 * SS), string.Empty, "redBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[5]), 130 * SS, 130 * SS), "\uF00D "))
			{
				clickOut();
				isScrollMenu[5] = false;
			}
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[5]), 130 * SS, 130 * SS), string.Empty, "greenBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[5]), 130 * SS, 130 * SS), "\uF00C "))
			{
				clickNow();
				isScrollMenu[5] = false;
				// After restoring, the purchase count is read at once and the menu fades back to
				// the main screen, whose layout reflects the updated lite flag.
				Unibiller.restoreTransactions();
				CheckPurchases();
				selectMenuState = 0;
				isFade = true;
			}
		}
	}

	public virtual void CheckPurchases()
	{
		PurchasableItem purchasableItemById = Unibiller.GetPurchasableItemById("com.CyteZo.aDiceRollerInMyPocket.unlockFull");
		print(Unibiller.GetPurchaseCount(purchasableItemById));
		// Only a purchase count of exactly 1 unlocks the full version. Any other count keeps or
		// restores lite mode.
		if (Unibiller.GetPurchaseCount(purchasableItemById) == 1)
			control.isLiteVer = false;
		else
			control.isLiteVer = true;
	}

	public virtual void DiceSelectionMenu()
	{
		switch (control.roleType)
		{
			// Percentile rolls go straight to scene 1 from the main menu, so this screen draws
			// nothing for them.
			case diceRollTypes.percent:
				break;
			case diceRollTypes.scatter:
				ScatterSelect();
				break;
			case diceRollTypes.selectPrefab:
				prefabSelect();
				break;
			case diceRollTypes.selectDice:
				ManuelSelect();
				break;
			default:
				Debug.Log("dice menu Select error");
				break;
		}
	}

	public virtual void ManuelSelect()
	{
		GUI.skin = awesomeSkin;
		guiStyle.fontSize = (int)(50 * SS);
		GUI.skin.GetStyle("otherIconBlack").fontSize = (int)(120 * SS);
		GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 10 * SS, 200 * SS, 200 * SS), "a", "otherIconBlack");
		GUI.skin.box.fontSize = (int)(120 * SS);
		GUI.skin.button.fontSize = (int)(160 * SS);
		// Six rows, 80 * SS apart starting at y = 140 * SS: the count controls, then an icon and
		// label for each die size.
		for (int i = 0; i < 6; i++)
		{
			DrawDiceSelectButtons(i);
			string text = null;
			Texture2D image = null;
			switch (i)
			{
				case 0:
					text = "D4";
					image = DieIcons[0];
					break;
				case 1:
					text = "D6";
					image = DieIcons[1];
					break;
				case 2:
					text = "D8";
					image = DieIcons[2];
					break;
				case 3:
					text = "D10";
					image = DieIcons[3];
					break;
				case 4:
					text = "D12";
					image = DieIcons[4];
					break;
				case 5:
					text = "D20";
					image = DieIcons[5];
					break;
			}
			GUI.DrawTexture(new Rect(Screen.width / 2 - 210 * SS, 150 * SS + 80 * SS * i, 50 * SS, 50 * SS), image);
			GUI.Box(new Rect(Screen.width / 2 - 140 * SS, 140 * SS + 80 * SS * i, 50 * SS, 50 * SS), text, guiStyle);
		}
		GUI.skin.button.fontSize = (int)(110 * SS);
		DiceMenuButtons();
		// The bottom buttons fade in once any die has a count above zero.
		if (diceAmount[0] + diceAmount[1] + diceAmount[2] + diceAmount[3] + diceAmount[4] + diceAmount[5] > 0)
			fadeButtons = true;
		else
			fadeButtons = false;
		FadeInFunct();
		// Tested on fadeButtonFloat rather than fadeButtons, so the buttons are still drawn while
		// fading out.
		if (fadeButtonFloat != 0)
		{
			GUI.color = new Color(1, 1, 1, fadeButtonFloat);
			if (isScrollMenu[0])
			{
				GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 ");
				GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF04B ");
			}
			else
			{
				// Saving a preset needs the full version. Lite opens the unlock prompt, and full
				// opens the naming panel in overlay 0.
				if (control.isLiteVer)
				{
					GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
					if (GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 "))
					{
						isScrollMenu[2] = true;
						clickIn();
					}
				}
				else
				{
					GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
					if (GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF0C7 "))
					{
						isScrollMenu[0] = true;
						clickIn();
					}
				}
				GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF04B "))
				{
					// The six counts go to fixed PlayerPrefs keys, then state 7 loads scene 1
					// after the fade.
					PlayerPrefs.SetInt("dfourInt", diceAmount[0]);
					PlayerPrefs.SetInt("dsixInt", diceAmount[1]);
					PlayerPrefs.SetInt("deightInt", diceAmount[2]);
					PlayerPrefs.SetInt("dtenInt", diceAmount[3]);
					PlayerPrefs.SetInt("dtwelveInt", diceAmount[4]);
					PlayerPrefs.SetInt("dtwentyInt", diceAmount[5]);
					clickNow();
					isFade = true;
					selectMenuState = 7;
				}
			}
			GUI.color = new Color(1, 1, 1, 1);
		}
		DiceScrollMenu();
		unlockScrollMenu();
	}

	public virtual void DiceScrollMenu()
	{
		ScrollDownFunct(0);
		if (scrollVar[0] != 0)
		{
			GUI.color = new Color(1, 1, 1, scrollVar[0] * 0.7f);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackPixel);
			GUI.color = new Color(1, 1, 1, 1);
			GUI.Label(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 140 * SS - (550 * SS - 550 * SS * scrollVar[0]), 420 * SS, 100 * SS), string.Empty, "whiteBtn");
			GUI.skin.textArea.fontSize = (int)(50 * SS);
			// While the rendered name fits in 310 * SS, the limit is 100 characters. Once it is
			// wider, the limit is pinned to the current length so nothing more can be typed. For
			// example, a 12-character name measuring 320 pixels at SS 1 caps input at 12.
			textWidth = GUI.skin.textArea.CalcSize(new GUIContent(saveName));
			print(textWidth);
			if (!(textWidth.x <= 310 * SS))
			{
				CharAmount = saveName.Length;
				print(CharAmount);
			}
			else
				CharAmount = 100;
			saveName = GUI.TextArea(new Rect(Screen.width / 2 - 200 * SS, Screen.height / 2 - 140 * SS - (550 * SS - 550 * SS * scrollVar[0]), 420 * SS, 100 * SS), saveName, CharAmount);
			// Newlines entered in the text area are stripped every frame, so the name stays on one
			// line.
			saveName = saveName.Replace("\n", string.Empty);
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), string.Empty, "redBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), "\uF00D "))
			{
				clickOut();
				isScrollMenu[0] = false;
				saveName = "New Name";
			}
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), string.Empty, "greenBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), "\uF0C7 "))
			{
				clickNow();
				isScrollMenu[0] = false;
				// The preset is written to the first free slot. Cancel and save both restore the
				// default name for the next use.
				CreateSave(saveName, diceAmount[0], diceAmount[1], diceAmount[2], diceAmount[3], diceAmount[4], diceAmount[5]);
				saveName = "New Name";
			}
		}
	}

	public virtual void ScatterSelect()
	{
		guiStyle.fontSize = (int)(50 * SS);
		GUI.skin.box.fontSize = (int)(120 * SS);
		GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 10 * SS, 200 * SS, 200 * SS), "\uF05B ");
		GUI.skin.button.fontSize = (int)(160 * SS);
		// Three rows, all using the D6 icon. Row 0 is shown but pinned to 1 every frame, and rows
		// 1 and 2 are editable.
		for (int i = 0; i < 3; i++)
		{
			string text = null;
			Texture2D image = null;
			switch (i)
			{
				case 0:
					text = "\uF05B ";
					image = DieIcons[1];
					break;
				case 1:
					text = "D6";
					image = DieIcons[1];
					break;
				case 2:
					text = "    !";
					image = DieIcons[1];
					break;
			}
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.skin.box.fontSize = (int)(50 * SS);
			if (i == 0)
			{
				diceAmount[i] = 1;
				guiStyle.alignment = TextAnchor.UpperCenter;
				GUI.Box(new Rect(Screen.width / 2 + 50 * SS, 140 * SS + 80 * SS * i, 60 * SS, 60 * SS), diceAmount[i].ToString(), guiStyle);
				guiStyle.alignment = TextAnchor.UpperLeft;
				GUI.Box(new Rect(Screen.width / 2 - 140 * SS, 140 * SS + 80 * SS * i, 100 * SS, 100 * SS), text);
			}
			else
			{
				DrawDiceSelectButtons(i);
				GUI.Box(new Rect(Screen.width / 2 - 140 * SS, 140 * SS + 80 * SS * i, 50 * SS, 50 * SS), text, guiStyle);
			}
			GUI.DrawTexture(new Rect(Screen.width / 2 - 210 * SS, 150 * SS + 80 * SS * i, 50 * SS, 50 * SS), image);
		}
		DiceMenuButtons();
		// Row 0 is always 1, so this sum is positive and the play button is always shown.
		if (diceAmount[0] + diceAmount[1] + diceAmount[2] > 0)
		{
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF04B "))
			{
				// Scatter counts go to their own keys, including "dsixInt", which shares its key
				// with the manual D6 count.
				PlayerPrefs.SetInt("dsixscatInt", diceAmount[0]);
				PlayerPrefs.SetInt("dsixInt", diceAmount[1]);
				PlayerPrefs.SetInt("dsixActInt", diceAmount[2]);
				clickNow();
				isFade = true;
				selectMenuState = 7;
			}
		}
	}

	public virtual void prefabSelect()
	{
		guiStyle.fontSize = (int)(50 * SS);
		GUI.skin = awesomeSkin;
		// Rows sit at 140 * SS + 90 * SS * i + slider. A row whose top reaches the band 200 * SS
		// above the bottom edge is drawn as an inert label, so hidden rows cannot be tapped.
		for (int i = 0; i < saves; i++)
		{
			if (!(140 * SS + 90 * SS * i + slider >= Screen.height - 200 * SS))
			{
				if (i == thisSave)
				{
					GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), string.Empty, "greenBtn");
					GUI.Label(new Rect(Screen.width / 2 - 200 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), nameArr[i], guiStyle);
				}
				else
				{
					GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), string.Empty, "grayBtn");
					// While the delete confirmation is open, row names are drawn as labels so the
					// selection cannot change under it.
					if (isScrollMenu[0])
						GUI.Label(new Rect(Screen.width / 2 - 200 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), nameArr[i], guiStyle);
					else if (GUI.Button(new Rect(Screen.width / 2 - 200 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), nameArr[i], guiStyle))
						thisSave = i;
				}
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), string.Empty, "grayBtn");
				GUI.Label(new Rect(Screen.width / 2 - 200 * SS, 140 * SS + 90 * SS * i + slider, 360 * SS, 70 * SS), nameArr[i], guiStyle);
			}
		}
		if (saves >= 6)
			GUI.Box(new Rect(Screen.width / 2 + 170 * SS, 140 * SS - 360 * SS * -sliderPer, 30 * SS, 70 * SS), string.Empty, "grayBtn");
		// Background strips at the top (130 * SS) and bottom (170 * SS) are drawn over the list so
		// that rows scrolled past the edges are hidden.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, 130 * SS), background);
		GUI.skin.box.fontSize = (int)(120 * SS);
		GUI.Box(new Rect(Screen.width / 2 - 210 * SS, 10 * SS, 200 * SS, 200 * SS), "\uF07C ");
		GUI.skin.button.fontSize = (int)(110 * SS);
		GUI.DrawTexture(new Rect(0, Screen.height - 170 * SS, Screen.width, 170 * SS), background);
		if (thisSave != -1)
			fadeButtons = true;
		else
			fadeButtons = false;
		FadeInFunct();
		if (fadeButtons)
		{
			GUI.color = new Color(1, 1, 1, fadeButtonFloat);
			if (isScrollMenu[0])
			{
				GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "redBtn");
				GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF014 ");
				GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF04B ");
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "redBtn");
				if (GUI.Button(new Rect(Screen.width / 2 - 65 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF014 "))
					isScrollMenu[0] = true;
				GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "greenBtn");
				if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF04B "))
				{
					// RecallSave loads the selected preset's counts into diceAmount, and they are
					// then written to the same keys the manual screen uses.
					RecallSave(thisSave);
					PlayerPrefs.SetInt("dfourInt", diceAmount[0]);
					PlayerPrefs.SetInt("dsixInt", diceAmount[1]);
					PlayerPrefs.SetInt("deightInt", diceAmount[2]);
					PlayerPrefs.SetInt("dtenInt", diceAmount[3]);
					PlayerPrefs.SetInt("dtwelveInt", diceAmount[4]);
					PlayerPrefs.SetInt("dtwentyInt", diceAmount[5]);
					clickNow();
					isFade = true;
					selectMenuState = 7;
				}
			}
			GUI.color = new Color(1, 1, 1, 1);
		}
		DiceMenuButtons();
		PrefabScrollMenu();
	}

	public virtual void PrefabScrollMenu()
	{
		ScrollDownFunct(0);
		if (scrollVar[0] != 0)
		{
			GUI.color = new Color(1, 1, 1, scrollVar[0] * 0.7f);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackPixel);
			GUI.color = new Color(1, 1, 1, 1);
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(200 * SS);
			GUI.Label(new Rect(Screen.width / 2 - 150 * SS, Screen.height / 2 - 300 * SS - (550 * SS - 550 * SS * scrollVar[0]), 300 * SS, 300 * SS), "\uF014 ", "whiteIcon");
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), string.Empty, "redBtn");
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), "\uF00D "))
				isScrollMenu[0] = false;
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), string.Empty, "greenBtn");
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[0]), 130 * SS, 130 * SS), "\uF014 "))
			{
				isScrollMenu[0] = false;
				// DeleteSave shifts the later presets down a slot, so the selection is cleared
				// rather than left pointing at a different preset.
				DeleteSave(thisSave);
				thisSave = -1;
			}
		}
	}

	/// <summary>
	/// Rotated back button shared by the three dice screens. It is inert while overlay 0 or 2 is
	/// open. Pressing it clears the preset selection, and the fade to state 0 resets the counts.
	/// </summary>
	public virtual void DiceMenuButtons()
	{
		GUI.skin = awesomeSkin;
		GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
		GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), string.Empty, "yellowBtn");
		if (isScrollMenu[0] || isScrollMenu[2])
		{
			GUI.skin.GetStyle("whiteIcon").fontSize = (int)(110 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 ", "whiteIcon");
		}
		else
		{
			GUI.skin.button.fontSize = (int)(110 * SS);
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height - 145 * SS, 130 * SS, 130 * SS), "\uF148 "))
			{
				isFade = true;
				selectMenuState = 0;
				thisSave = -1;
				clickOut();
			}
		}
		GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2 - 145 * SS, Screen.height - 80 * SS));
	}

	public virtual void DrawDiceSelectButtons(int i)
	{
		// At zero, the decrease control is only a label, so counts never go negative. Increase has
		// no upper bound.
		if (diceAmount[i] == 0)
			GUI.Label(new Rect(Screen.width / 2 - 30 * SS, 148 * SS + 80 * SS * i, 60 * SS, 60 * SS), btnNoDecrease, guiStyle);
		else if (isScrollMenu[0])
			GUI.Label(new Rect(Screen.width / 2 - 30 * SS, 148 * SS + 80 * SS * i, 60 * SS, 60 * SS), btnLeft, guiStyle);
		else if (GUI.Button(new Rect(Screen.width / 2 - 30 * SS, 148 * SS + 80 * SS * i, 60 * SS, 60 * SS), btnLeft, guiStyle) && diceAmount[i] > 0)
			diceAmount[i] = diceAmount[i] - 1;
		guiStyle.alignment = TextAnchor.UpperCenter;
		GUI.Box(new Rect(Screen.width / 2 + 53 * SS, 140 * SS + 80 * SS * i, 60 * SS, 60 * SS), diceAmount[i].ToString(), guiStyle);
		guiStyle.alignment = TextAnchor.UpperLeft;
		if (isScrollMenu[0])
			GUI.Label(new Rect(Screen.width / 2 + 150 * SS, 148 * SS + 80 * SS * i, 60 * SS, 60 * SS), btnRight, guiStyle);
		else if (GUI.Button(new Rect(Screen.width / 2 + 150 * SS, 148 * SS + 80 * SS * i, 60 * SS, 60 * SS), btnRight, guiStyle))
			diceAmount[i] = diceAmount[i] + 1;
	}

	public virtual void SliderMovement()
	{
		// While the delete confirmation is open, dragging is cancelled and the list does not move.
		if (isScrollMenu[0])
		{
			if (scrolling)
				scrolling = false;
		}
		else
		{
			// On press, the start height is remembered and the velocity reset, so the first frame
			// of a drag moves nothing.
			if (Input.GetMouseButtonDown(0))
			{
				sliderPos = slider;
				startPos = Input.mousePosition.y;
				scrolling = true;
				scrollVel = 0;
				prevMousePos = 0;
				mousePos = 0;
			}
			if (Input.GetMouseButtonUp(0))
				scrolling = false;
			if (scrolling)
			{
				prevMousePos = mousePos;
				// mousePos is how far the pointer has risen since the press, negated. scrollVel is
				// the change since the last frame, so dragging up makes it positive and moves the
				// rows up with the finger.
				mousePos = startPos - Input.mousePosition.y;
				scrollVel = prevMousePos - mousePos;
			}
			slider -= scrollVel;
			// After release the leftover velocity is subtracted twice per frame, while Update
			// shrinks it by scrollDamp.
			if (!scrolling)
				slider -= scrollVel;
			if (saves >= 6)
				slider = Mathf.Clamp(slider, 90 * SS * (saves - 5) * -1, 0);
			else
				slider = Mathf.Clamp(slider, 0, 0);
			// Velocity under one pixel per frame is dropped so the momentum ends.
			if (!(Mathf.Abs(scrollVel) >= 1))
				scrollVel = 0;
		}
	}

	public virtual void SliderBarMovement()
	{
		if (saves >= 6)
		{
			// Maps the pointer height to 0..1 down the bar. With SS 1 on an 800-pixel screen, a
			// pointer 445 pixels from the bottom gives (800 - 175 - 445) / 360 = 0.5.
			sliderPer = (Input.mousePosition.y - Screen.height + 175 * SS) * -1 / (360 * SS);
			// 90 * SS * saves - 450 * SS equals the full scroll range, so sliderPer 1 reaches the
			// last row. With 8 presets and sliderPer 0.5, slider becomes -135.
			slider = (90 * SS * saves - 450 * SS) * -sliderPer;
			slider = Mathf.Clamp(slider, 90 * SS * (saves - 5) * -1, 0);
			sliderPer = Mathf.Clamp(sliderPer, 0, 1);
		}
		else
		{
			slider = Mathf.Clamp(slider, 0, 0);
			sliderPer = Mathf.Clamp(sliderPer, 0, 0);
		}
	}

	/// <summary>
	/// Eases overlay x open or closed. Each call moves it by the remaining gap times 5 *
	/// Time.deltaTime, so at 0.5 with a 0.02-second frame it opens to 0.55. It clamps at 1 or 0
	/// when a long frame overshoots. It runs from OnGUI, so it advances once per GUI event rather
	/// than once per frame.
	/// </summary>
	public virtual void ScrollDownFunct(int x)
	{
		if (isScrollMenu[x])
		{
			if (!(scrollVar[x] >= 1))
			{
				scrollVar[x] = scrollVar[x] + (1 - scrollVar[x]) / 2 * 10 * Time.deltaTime;
				if (!(scrollVar[x] < 1))
					scrollVar[x] = 1;
			}
		}
		else if (!(scrollVar[x] <= 0))
		{
			scrollVar[x] = scrollVar[x] - scrollVar[x] / 2 * 10 * Time.deltaTime;
			if (!(scrollVar[x] > 0))
				scrollVar[x] = 0;
		}
	}

	/// <summary>
	/// Linear fade for the bottom buttons at 5 per second, about 0.2 seconds each way, clamped to
	/// 0..1.
	/// </summary>
	public virtual void FadeInFunct()
	{
		if (fadeButtons)
		{
			if (!(fadeButtonFloat >= 1))
			{
				fadeButtonFloat += 5 * Time.deltaTime;
				if (!(fadeButtonFloat < 1))
					fadeButtonFloat = 1;
			}
		}
		else if (!(fadeButtonFloat <= 0))
		{
			fadeButtonFloat -= 5 * Time.deltaTime;
			if (!(fadeButtonFloat > 0))
				fadeButtonFloat = 0;
		}
	}

	/// <summary>
	/// Draws the buy button shifted up by x. Options passes 0, and the unlock prompt passes its
	/// slide offset. The button turns into a label while the purchase or restore panel is open.
	/// </summary>
	public virtual void GoFullPurchase(float x)
	{
		GUI.skin = awesomeSkin;
		GUI.Box(new Rect(Screen.width / 2 - 126 * SS, Screen.height / 2 + 30 * SS - x, 242 * SS, 80 * SS), string.Empty, "greenBtn");
		GUI.skin.GetStyle("whiteText").fontSize = (int)(30 * SS);
		if (isScrollMenu[1] || isScrollMenu[5])
			GUI.Label(new Rect(Screen.width / 2 - 126 * SS, Screen.height / 2 + 30 * SS - x, 242 * SS, 80 * SS), "Buy Full Version", "whiteText");
		else if (GUI.Button(new Rect(Screen.width / 2 - 126 * SS, Screen.height / 2 + 30 * SS - x, 242 * SS, 80 * SS), "Buy Full Version", "whiteText"))
		{
			isScrollMenu[1] = true;
			clickIn();
		}
		PurchaseScrollMenu();
	}

	public virtual void PurchaseScrollMenu()
	{
		ScrollDownFunct(1);
		if (scrollVar[1] != 0)
		{
			GUI.color = new Color(1, 1, 1, scrollVar[1] * 0.7f);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackPixel);
			GUI.color = new Color(1, 1, 1, 1);
			GUI.skin.GetStyle("whiteText").fontSize = (int)(60 * SS);
			GUI.Label(new Rect(Screen.width / 2 - 140 * SS, Screen.height / 2 - 200 * SS - (550 * SS - 550 * SS * scrollVar[1]), 280 * SS, 120 * SS), "Buy\nFull Version", "whiteText");
			GUI.skin.button.fontSize = (int)(110 * SS);
			GUI.Box(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[1]), 130 * SS, 130 * SS), string.Empty, "redBtn");
			// Both purchase buttons stay dead after a purchase has started, until lockBtn is
			// cleared.
			if (GUI.Button(new Rect(Screen.width / 2 - 210 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[1]), 130 * SS, 130 * SS), "\uF00D ") && !lockBtn)
			{
				isScrollMenu[1] = false;
				clickOut();
			}
			GUI.Box(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[1]), 130 * SS, 130 * SS), string.Empty, "greenBtn");
			GUI.skin.button.fontSize = (int)(100 * SS);
			if (GUI.Button(new Rect(Screen.width / 2 + 80 * SS, Screen.height / 2 - 10 * SS - (550 * SS - 550 * SS * scrollVar[1]), 130 * SS, 130 * SS), "\uF00C ") && !lockBtn)
			{
				// Starts the store purchase of the unlock item, then shows the spinner overlay
				// until one of the billing callbacks ends it.
				item = Unibiller.GetPurchasableItemById("com.CyteZo.aDiceRollerInMyPocket.unlockFull");
				Unibiller.initiatePurchase(item);
				clickNow();
				lockBtn = true;
				isScrollMenu[3] = true;
			}
		}
		// The spinner and the failure notice are drawn after the purchase panel so that they cover
		// it.
		UpdateMenu();
		checkLaterMenu();
	}

	public virtual void UpdateMenu()
	{
		ScrollDownFunct(3);
		if (scrollVar[3] != 0)
		{
			GUI.skin = awesomeSkin;
			rotate += 60 * Time.deltaTime;
			GUI.color = new Color(1, 1, 1, scrollVar[3]);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
			GUI.skin.box.fontSize = (int)(150 * SS);
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			// Spins the icon 60 degrees per second about its centre. The opposite rotation
			// afterwards restores the GUI matrix for later drawing.
			GUIUtility.RotateAroundPivot(rotate, new Vector2(Screen.width / 2, Screen.height / 2 - 100 * SS));
			GUI.Box(new Rect(Screen.width / 2 - 100 * SS, Screen.height / 2 - 200 * SS, 200 * SS, 200 * SS), "\uF110 ");
			GUIUtility.RotateAroundPivot(-rotate, new Vector2(Screen.width / 2, Screen.height / 2 - 100 * SS));
			GUI.skin.box.alignment = TextAnchor.UpperLeft;
			GUI.color = new Color(1, 1, 1, 1);
		}
	}

	public virtual void checkLaterMenu()
	{
		ScrollDownFunct(4);
		if (scrollVar[4] != 0)
		{
			GUI.skin = awesomeSkin;
			// Shown when a purchase fails. It resets the spinner angle so the next purchase
			// attempt starts from 0.
			rotate = 0;
			GUI.color = new Color(1, 1, 1, scrollVar[4]);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
			GUI.skin.GetStyle("infoText").fontSize = (int)(50 * SS);
			GUI.skin.GetStyle("infoText").alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(Screen.width / 2 - 140 * SS, Screen.height / 2 - 200 * SS, 280 * SS, 120 * SS), "Purchase unavailable at this time\n\nPlease try later", "infoText");
			GUI.skin.box.alignment = TextAnchor.UpperLeft;
			GUI.color = new Color(1, 1, 1, 1);
		}
	}

	public virtual void CheckFullVersion()
	{
		item = Unibiller.GetPurchasableItemById("com.CyteZo.aDiceRollerInMyPocket.unlockFull");
		// Same rule as CheckPurchases: exactly one recorded purchase means the full version.
		if (Unibiller.GetPurchaseCount(item) == 1)
			control.isLiteVer = false;
		else
			control.isLiteVer = true;
	}

	public virtual void onBillerReady(UnibillState state)
	{
		Debug.Log("onBillerReady:" + state);
	}

	public virtual void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
	}

	public virtual void onPurchased(PurchasableItem item)
	{
		Debug.Log("Purchase OK: " + item.Id);
		Debug.Log($"{item.name} has now been purchased {Unibiller.GetPurchaseCount(item)} times.");
		clickNow();
		// A successful purchase re-evaluates the lite flag and fades to the main menu, whose
		// switch case closes overlays 0-3, including the spinner.
		if (Unibiller.GetPurchaseCount(item) == 1)
			control.isLiteVer = false;
		else
			control.isLiteVer = true;
		selectMenuState = 0;
		isFade = true;
	}

	public virtual void onCancelled(PurchasableItem item)
	{
		// Cancelling closes every purchase-related panel and unlocks the purchase buttons at once.
		isScrollMenu[0] = false;
		isScrollMenu[1] = false;
		isScrollMenu[2] = false;
		isScrollMenu[3] = false;
		lockBtn = false;
		clickOut();
		Debug.Log("Purchase cancelled: " + item.Id);
	}

	public virtual void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase failed: " + item.Id);
		isScrollMenu[0] = false;
		isScrollMenu[1] = false;
		isScrollMenu[2] = false;
		isScrollMenu[3] = false;
		// Failure swaps the panels for the notice in overlay 4. StopFail hides it after 3 seconds
		// and only then unlocks the buttons.
		isScrollMenu[4] = true;
		StartCoroutine(StopFail());
	}

	public virtual IEnumerator StopFail()
	{
		yield return new WaitForSeconds(3);
		isScrollMenu[4] = false;
		lockBtn = false;
	}

	public virtual void CreateAllSaves()
	{
		// Marks all 100 slots with the empty-slot marker string that CheckForSave compares
		// against.
		for (int i = 0; i < 100; i++)
			PlayerPrefs.SetString("save_" + i, "LittleGirlsPlousers,0,0,0,0,0,0");
		Debug.Log("CreateAllSaves");
	}

	public virtual void CheckForSave()
	{
		saves = 0;
		// Counts slots still holding the marker, and the used count is 100 minus that. For
		// example, 97 marker slots give 3 presets. CreateSave and GetSaveName rely on the used
		// slots being packed at the start, which DeleteSave keeps true.
		for (int i = 0; i < 100; i++)
			if (PlayerPrefs.GetString("save_" + i) == "LittleGirlsPlousers,0,0,0,0,0,0")
				saves++;
		saves = 100 - saves;
		Debug.Log(saves);
	}

	public virtual void CreateSave(string name, int D4, int D6, int D8, int D10, int D12, int D20)
	{
		CheckForSave();
		if (saves < 100)
		{
			// The next free slot is index saves. The record is the name followed by six
			// comma-separated counts in D4..D20 order.
			PlayerPrefs.SetString("save_" + saves, $"{name},{D4},{D6},{D8},{D10},{D12},{D20}");
			Debug.Log("save_" + saves + ": " + PlayerPrefs.GetString("save_" + saves));
		}
		else
			Debug.Log("too meny saves");
	}

	public virtual void GetSaveName()
	{
		CheckForSave();
		// Rebuilds nameArr with one entry per used slot, which is what prefabSelect indexes.
		nameArr = new string[saves];
		for (int i = 0; i < saves; i++)
		{
			saveArr = PlayerPrefs.GetString("save_" + i).Split(',');
			// Everything before the last six fields is the name, rejoined with commas.
			// "A,B,1,0,0,0,0,2" splits into 8 fields, so the name is "A,B".
			nameArr[i] = string.Join(",", saveArr, 0, saveArr.Length - 6);
		}
	}

	/// <summary>
	/// The name may hold commas, so the six dice counts are read from the last six fields into
	/// diceAmount in D4..D20 order.
	/// </summary>
	public virtual void RecallSave(int i)
	{
		saveArr = PlayerPrefs.GetString("save_" + i).Split(',');
		for (int j = 0; j < 6; j++)
			diceAmount[j] = int.Parse(saveArr[saveArr.Length - 6 + j]);
	}

	public virtual void DeleteSave(int s)
	{
		// Each later slot moves down one place and slot 99 gets the marker, so used slots stay
		// contiguous. saves and nameArr are then recounted.
		for (int i = s; i < 100; i++)
			if (i == 99)
				PlayerPrefs.SetString("save_" + i, "LittleGirlsPlousers,0,0,0,0,0,0");
			else
				PlayerPrefs.SetString("save_" + i, PlayerPrefs.GetString("save_" + (i + 1)));
		CheckForSave();
		GetSaveName();
	}

	public virtual void resetVal()
	{
		// Zeroes all nine dice-count keys the next scene reads, and diceAmount, which must already
		// be allocated.
		PlayerPrefs.SetInt("dfourInt", 0);
		PlayerPrefs.SetInt("dsixInt", 0);
		PlayerPrefs.SetInt("deightInt", 0);
		PlayerPrefs.SetInt("dtenInt", 0);
		PlayerPrefs.SetInt("dtwelveInt", 0);
		PlayerPrefs.SetInt("dtwentyInt", 0);
		PlayerPrefs.SetInt("dsixscatInt", 0);
		PlayerPrefs.SetInt("dsixActInt", 0);
		PlayerPrefs.SetInt("dhundInt", 0);
		for (int i = 0; i < diceAmount.Length; i++)
			diceAmount[i] = 0;
	}

	/// <summary>
	/// The three click sounds share one clip and this object's audio source, differing only in
	/// pitch: 1.3 here, 1.2 for clickIn and 0.8 for clickOut. Each plays at control.volume.
	/// </summary>
	public virtual void clickNow()
	{
		audio.clip = click;
		audio.volume = control.volume;
		audio.pitch = 1.3f;
		audio.Play();
	}

	public virtual void clickIn()
	{
		audio.clip = click;
		audio.volume = control.volume;
		audio.pitch = 1.2f;
		audio.Play();
	}

	public virtual void clickOut()
	{
		audio.clip = click;
		audio.volume = control.volume;
		audio.pitch = 0.8f;
		audio.Play();
	}
}
