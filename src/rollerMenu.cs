	/*
	 * Runs one roll screen. Start spawns the saved number of each die prefab and collects every
	 * object tagged dice. Update reads each die's face once it sleeps and, after all settle, sorts
	 * the values into a results string and measures its text. OnGUI draws the results panel with
	 * camera-step, menu and reroll buttons. Results wait for the first mouse or touch release. One
	 * fade value drives a white overlay that fades the scene in at start and out before a level
	 * load. The mode in control.roleType changes array sizes, the camera's first target and the
	 * total's suffix.
	 */
	using System;
	using UnityEngine;
	using Object=UnityEngine.Object;
	
	
	[System.Serializable]
	public class rollerMenu : MonoBehaviour
	{
		public Texture next;
		public Texture prev;
		public GameObject colourChange;
		private ChangeColour_Beh colourScript;
		private control controlScript;
		public GUIStyle guiStyle;
		public GUIStyle thisStyle;
		public GUISkin awesomeSkin;
		public GUISkin fontSkin;
		/// <summary>
		/// Set by the first mouse-button or touch release; OnGUI hides the results until then.
		/// </summary>
		private bool notouch;
		/// <summary>
		/// Becomes true once every die has been read; after that Update stops polling dice and only
		/// moves the camera and fades.
		/// </summary>
		private bool allSleep;
		/// <summary>
		/// Count of dice read so far; each die adds one only once, guarded by its readOnce flag.
		/// </summary>
		private int dieSleep;
		public GameObject[] dice;
		public DiceRoller dieScript;
		/// <summary>
		/// Index into dice for the camera target; -1 or dice.Length means the starting view.
		/// </summary>
		public int diceIndex;
		public Vector3 cameraPos;
		private string numString;
		public int total;
		public Transform dfour;
		public int dfourAmount;
		public Transform dsix;
		public int dsixAmount;
		public Transform dsixScat;
		public int dsixScatAmount;
		public Transform dsixArt;
		public int dsixArtAmount;
		public Transform deight;
		public int deightAmount;
		public Transform dten;
		public int dtenAmount;
		public Transform dhund;
		public int dhundAmount;
		public Transform dtwelve;
		public int dtwelveAmount;
		public Transform dtwent;
		public int dtwentAmount;
		/// <summary>
		/// Scale against an 800-pixel-high screen: on a 1600-pixel screen it is 2, so the 30-point
		/// font becomes 60.
		/// </summary>
		private float SS;
		/// <summary>
		/// Raw face values in the order the dice came to rest; checkedFaceValues marks entries
		/// already moved into sortedFaceValues.
		/// </summary>
		private int[] faceValues;
		/// <summary>
		/// Next free slot in faceValues while reading; SortFaceValues reuses it as a running count
		/// while building the string.
		/// </summary>
		private int FVNum;
		private bool[] checkedFaceValues;
		public int[] sortedFaceValues;
		/// <summary>
		/// The value SortFaceValues is looking for; it starts at 102 and only counts down.
		/// </summary>
		private int curFaceVal;
		private bool doOnce;
		private int ColSelect;
		private bool isFade;
		/// <summary>
		/// Alpha of the full-screen white overlay: it falls from 1 to fade the scene in and rises
		/// to 1 before a level load.
		/// </summary>
		private float fade;
		public float fadeSpd;
		public int selectMenuState;
		public Texture2D BlackPixel;
		[System.NonSerialized()]
		public static float dRandTimer;
		public Texture2D whitePix;
		public float overFade;
		/// <summary>
		/// In scatter mode, how many other dice had been read when the scatter die settled.
		/// </summary>
		public int thisScatter;
		/// <summary>
		/// Height of the results plus total text; textScroll is the height of the results alone,
		/// which is how far the panel slides up when collapsed.
		/// </summary>
		private float textHeight;
		private float textScroll;
		public bool[] isScrollMenu;
		/// <summary>
		/// Slide amounts eased between 0 and 1 by ScrollDownFunct; entry 0 slides the results panel
		/// and entry 1 shifts the lite-version buttons down.
		/// </summary>
		public float[] scrollVar;
		public bool fadeButtons;
		/// <summary>
		/// Button alpha, ramped by FadeInFunct toward 1 while fadeButtons is set and toward 0
		/// otherwise.
		/// </summary>
		private float fadeButtonFloat;
		public AudioClip click;
		public rollerMenu ()
		{
			this.numString = "Results:\n";
			this.curFaceVal = 102;
			this.isFade = true;
			this.fade = 1f;
			this.fadeSpd = 1f;
			this.isScrollMenu = new bool[4];
			this.scrollVar = new float[4];
		}
		public virtual void  Start ()
		{
			this.colourScript = (ChangeColour_Beh)this.colourChange.GetComponentInChildren (typeof(ChangeColour_Beh));
			this.controlScript = (control)this.GetComponentInChildren (typeof(control));
			this.SS = Screen.height / 800f;
			this.cameraPos = this.transform.position;
			// PlayerPrefs.GetInt gives 0 for a missing key, so a die kind with no saved count
			// spawns nothing.
			this.dfourAmount = PlayerPrefs.GetInt ("dfourInt");
			this.dsixAmount = PlayerPrefs.GetInt ("dsixInt");
			this.deightAmount = PlayerPrefs.GetInt ("deightInt");
			this.dtenAmount = PlayerPrefs.GetInt ("dtenInt");
			this.dtwelveAmount = PlayerPrefs.GetInt ("dtwelveInt");
			this.dtwentAmount = PlayerPrefs.GetInt ("dtwentyInt");
			this.dsixScatAmount = PlayerPrefs.GetInt ("dsixscatInt");
			this.dsixArtAmount = PlayerPrefs.GetInt ("dsixActInt");
			this.dhundAmount = PlayerPrefs.GetInt ("dhundInt");
			int fourCount = 0;
			// Every die of every kind is created at (0,3,0) with no rotation.
			while (fourCount < this.dfourAmount) {
				Object.Instantiate (this.dfour, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				fourCount++;
			}
			int sixCount = 0;
			while (sixCount < this.dsixAmount) {
				Object.Instantiate (this.dsix, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				sixCount++;
			}
			int sixArtCount = 0;
			while (sixArtCount < this.dsixArtAmount) {
				Object.Instantiate (this.dsixArt, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				sixArtCount++;
			}
			int sixScatCount = 0;
			while (sixScatCount < this.dsixScatAmount) {
				Object.Instantiate (this.dsixScat, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				sixScatCount++;
			}
			int eightCount = 0;
			while (eightCount < this.deightAmount) {
				Object.Instantiate (this.deight, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				eightCount++;
			}
			int tenCount = 0;
			while (tenCount < this.dtenAmount) {
				Object.Instantiate (this.dten, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				tenCount++;
			}
			int hundCount = 0;
			while (hundCount < this.dhundAmount) {
				Object.Instantiate (this.dhund, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				hundCount++;
			}
			int twelveCount = 0;
			while (twelveCount < this.dtwelveAmount) {
				Object.Instantiate (this.dtwelve, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				twelveCount++;
			}
			int twentCount = 0;
			while (twentCount < this.dtwentAmount) {
				Object.Instantiate (this.dtwent, new Vector3 (0, 3, 0), Quaternion.Euler (0, 0, 0));
				twentCount++;
			}
			// The list is rebuilt from the scene tag rather than from the Instantiate results, so
			// a prefab must carry the dice tag to be read.
			this.dice = GameObject.FindGameObjectsWithTag ("dice");
			// The scatter die's face is never stored, so scatter mode keeps one slot fewer than
			// there are dice.
			if (control.roleType == diceRollTypes.scatter) {
				this.faceValues = new int[this.dice.Length - 1];
				this.sortedFaceValues = new int[this.dice.Length - 1];
				this.checkedFaceValues = new bool[this.dice.Length - 1];
			} else {
				this.faceValues = new int[this.dice.Length];
				this.sortedFaceValues = new int[this.dice.Length];
				this.checkedFaceValues = new bool[this.dice.Length];
			}
			// Starting with a fully white overlay and isFade false makes Update fade the scene in.
			this.fade = 1f;
			this.isFade = false;
		}
		public virtual void  OnGUI ()
		{
			// The black dimming layer is drawn first, so every panel and button is drawn over it.
			GUI.color = new Color (0, 0, 0, this.overFade);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.BlackPixel);
			GUI.color = new Color (1, 1, 1, 1);
			this.guiStyle.fontSize = (int)(30 * this.SS);
			this.FadeInFunct ();
			GUI.color = new Color (1, 1, 1, this.fadeButtonFloat);
			// Panels and buttons appear only after all dice rest and the user has released once;
			// the three modes differ only in the % sign after the total.
			if (this.allSleep && this.notouch) {
				GUI.color = new Color (1, 1, 1, this.fadeButtonFloat);
				this.ScrollDownFunct (0);
				if (control.roleType == diceRollTypes.percent) {
					GUI.skin = this.awesomeSkin;
					// The backing box shrinks by textScroll × scrollVar[0] while the text box
					// slides up by the same amount, leaving only the total line when fully
					// collapsed.
					GUI.Box (new Rect ((float)Screen.width / 2 - 210 * this.SS, -10 * this.SS, 420 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] + 25 * this.SS), string.Empty, "whiteBtn");
					GUI.Box (new Rect ((float)Screen.width / 2 - 200 * this.SS, 5 * this.SS - this.textScroll * this.scrollVar [0], 400 * this.SS, this.textHeight), this.numString + "\nTotal: " + this.total + "%", this.guiStyle);
					this.UpDownBtn ();
				} else if (control.roleType == diceRollTypes.scatter) {
					GUI.skin = this.awesomeSkin;
					GUI.Box (new Rect ((float)Screen.width / 2 - 210 * this.SS, -10 * this.SS, 420 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] + 25 * this.SS), string.Empty, "whiteBtn");
					GUI.Box (new Rect ((float)Screen.width / 2 - 200 * this.SS, 5 * this.SS - this.textScroll * this.scrollVar [0], 400 * this.SS, this.textHeight), this.numString + "\nTotal: " + this.total, this.guiStyle);
					this.UpDownBtn ();
				} else {
					GUI.skin = this.awesomeSkin;
					GUI.Box (new Rect ((float)Screen.width / 2 - 210 * this.SS, -10 * this.SS, 420 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] + 25 * this.SS), string.Empty, "whiteBtn");
					GUI.Box (new Rect ((float)Screen.width / 2 - 200 * this.SS, 5 * this.SS - this.textScroll * this.scrollVar [0], 400 * this.SS, this.textHeight), this.numString + "\nTotal: " + this.total, this.guiStyle);
					this.UpDownBtn ();
				}
				// Next and prev only change diceIndex; Update moves the camera and wraps the
				// index.
				if (GUI.Button (new Rect ((float)Screen.width / 2 + 130 * this.SS, (float)Screen.height / 2 - 80 * this.SS, 80 * this.SS, 80 * this.SS), this.next, this.guiStyle)) {
					this.diceIndex++;
				}
				if (GUI.Button (new Rect ((float)Screen.width / 2 - 210 * this.SS, (float)Screen.height / 2 - 80 * this.SS, 80 * this.SS, 80 * this.SS), this.prev, this.guiStyle)) {
					this.diceIndex--;
				}
				GUI.skin = this.awesomeSkin;
				GUI.skin.button.fontSize = (int)(110 * this.SS);
				if (control.isLiteVer) {
					// The -90 rotation turns only the yellow menu button; the matching +90 about
					// the same pivot restores the GUI matrix before the green reroll button is
					// drawn.
					GUIUtility.RotateAroundPivot (-90, new Vector2 ((float)Screen.width / 2 - 145 * this.SS, Screen.height - 180 * this.SS + 100 * this.SS * this.scrollVar [1]));
					GUI.Box (new Rect ((float)Screen.width / 2 - 210 * this.SS, Screen.height - 245 * this.SS + 100 * this.SS * this.scrollVar [1], 130 * this.SS, 130 * this.SS), string.Empty, "yellowBtn");
					// Menu button: state 1 makes Update raise the fade and then load level 0.
					if (GUI.Button (new Rect ((float)Screen.width / 2 - 210 * this.SS, Screen.height - 245 * this.SS + 100 * this.SS * this.scrollVar [1], 130 * this.SS, 130 * this.SS), "\uF148 ")) {
						this.selectMenuState = 1;
						this.clickOut ();
					}
					GUIUtility.RotateAroundPivot (90, new Vector2 ((float)Screen.width / 2 - 145 * this.SS, Screen.height - 180 * this.SS + 100 * this.SS * this.scrollVar [1]));
					GUI.Box (new Rect ((float)Screen.width / 2 - 65 * this.SS, Screen.height - 245 * this.SS + 100 * this.SS * this.scrollVar [1], 130 * this.SS, 130 * this.SS), string.Empty, "greenBtn");
					// Reroll button: state 2 makes Update reload the current level once the fade
					// reaches 1.
					if (GUI.Button (new Rect ((float)Screen.width / 2 - 65 * this.SS, Screen.height - 245 * this.SS + 100 * this.SS * this.scrollVar [1], 130 * this.SS, 130 * this.SS), "\uF021 ")) {
						this.selectMenuState = 2;
						this.clickIn ();
					}
				} else {
					GUIUtility.RotateAroundPivot (-90, new Vector2 ((float)Screen.width / 2 - 145 * this.SS, Screen.height - 80 * this.SS));
					GUI.Box (new Rect ((float)Screen.width / 2 - 210 * this.SS, Screen.height - 145 * this.SS, 130 * this.SS, 130 * this.SS), string.Empty, "yellowBtn");
					if (GUI.Button (new Rect ((float)Screen.width / 2 - 210 * this.SS, Screen.height - 145 * this.SS, 130 * this.SS, 130 * this.SS), "\uF148 ")) {
						this.selectMenuState = 1;
						this.clickOut ();
					}
					GUIUtility.RotateAroundPivot (90, new Vector2 ((float)Screen.width / 2 - 145 * this.SS, Screen.height - 80 * this.SS));
					GUI.Box (new Rect ((float)Screen.width / 2 - 65 * this.SS, Screen.height - 145 * this.SS, 130 * this.SS, 130 * this.SS), string.Empty, "greenBtn");
					if (GUI.Button (new Rect ((float)Screen.width / 2 - 65 * this.SS, Screen.height - 145 * this.SS, 130 * this.SS, 130 * this.SS), "\uF021 ")) {
						this.selectMenuState = 2;
						this.clickIn ();
					}
				}
			}
			// Drawn last so it covers everything: while fading in at start, or after a menu or
			// reroll choice.
			if (this.selectMenuState == 1 || this.selectMenuState == 2 || !this.isFade) {
				GUI.color = new Color (1, 1, 1, this.fade);
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.whitePix);
			}
		}
		public virtual void  Update ()
		{
			// The current time is written to the static dRandTimer every frame.
			rollerMenu.dRandTimer = Time.time;
			// On PC a left-button release sets notouch; on touch devices it is the end of the
			// first touch.
			if (control.isPC) {
				if (Input.GetMouseButtonUp (0) && !this.notouch) {
					this.notouch = true;
				}
			} else {
				if (Input.touchCount > 0) {
					if (Input.GetTouch (0).phase == TouchPhase.Ended && !this.notouch) {
						this.notouch = true;
						print ("rollerMnu_input");
					}
				}
			}
			// Every die is polled each frame until all are read; readOnce stops a sleeping die
			// from being counted again.
			if (!this.allSleep) {
				int dieIndex = 0;
				while (dieIndex < this.dice.Length) {
					GameObject die = this.dice[dieIndex];
					this.dieScript = (DiceRoller)die.GetComponent ("DiceRoller");
					if (!this.dieScript.readOnce && this.dieScript.sleeping) {
						this.dieScript.readOnce = true;
						this.dieSleep++;
						// In scatter mode the scatter die only records its place in the read
						// order, while the other dice are stored and summed.
						if (control.roleType == diceRollTypes.scatter) {
							if (this.dieScript.isScatter) {
								this.thisScatter = this.FVNum;
								print ("scatter die: " + this.thisScatter);
							} else {
								this.faceValues[this.FVNum] = this.dieScript.facevalue;
								this.FVNum++;
								// A face value of 101 is stored and later printed as an
								// exclamation mark, but it is left out of the total.
								if (this.dieScript.facevalue != 101) {
									this.total += this.dieScript.facevalue;
								}
							}
						} else {
							this.faceValues[this.FVNum] = this.dieScript.facevalue;
							this.FVNum++;
							if (this.dieScript.facevalue != 101) {
								this.total += this.dieScript.facevalue;
							}
						}
					}
					// This check sits inside the loop, so it can pass several times in the frame
					// the last die is read; doOnce keeps SortFaceValues to a single call.
					if (this.dieSleep == this.dice.Length) {
						this.allSleep = true;
						this.guiStyle.fontSize = (int)(30 * this.SS);
						if (!this.doOnce) {
							this.SortFaceValues ();
							this.doOnce = true;
						}
						this.selectMenuState = 0;
						this.isFade = true;
						this.fadeButtons = true;
						if (control.roleType == diceRollTypes.percent) {
							// In percent mode a total of 0 is shown as 100.
							if (this.total == 0) {
								this.total = 100;
							}
							this.guiStyle.fontSize = (int)(30 * this.SS);
							// Text heights are measured at the final font size so OnGUI can size
							// the results panel and slide it.
							this.textHeight = this.guiStyle.CalcHeight (new GUIContent (this.numString + "\nTotal: " + this.total + "%"), 400 * this.SS);
							this.textScroll = this.guiStyle.CalcHeight (new GUIContent (this.numString), 400 * this.SS);
						} else if (control.roleType == diceRollTypes.scatter) {
							// In scatter mode the camera starts on the last entry of dice instead
							// of the overview.
							this.diceIndex = this.dice.Length - 1;
							this.guiStyle.fontSize = (int)(30 * this.SS);
							this.textHeight = this.guiStyle.CalcHeight (new GUIContent (this.numString + "\nTotal: " + this.total), 400 * this.SS);
							this.textScroll = this.guiStyle.CalcHeight (new GUIContent (this.numString), 400 * this.SS);
						} else {
							this.guiStyle.fontSize = (int)(30 * this.SS);
							this.textHeight = this.guiStyle.CalcHeight (new GUIContent (this.numString + "\nTotal: " + this.total), 400 * this.SS);
							this.textScroll = this.guiStyle.CalcHeight (new GUIContent (this.numString), 400 * this.SS);
						}
					}
					dieIndex++;
				}
			}
			if (this.allSleep) {
				// At -1 or dice.Length the camera eases back to its start position; below -1 wraps
				// to the last die and above dice.Length wraps to 0. With 3 dice, next from 2 gives
				// 3 (the overview), and next again gives 4, which becomes 0.
				if (this.diceIndex >= this.dice.Length || this.diceIndex <= - 1) {
					this.transform.position = Vector3.Lerp (this.transform.position, this.cameraPos, 3 * Time.deltaTime);
					if (this.diceIndex < - 1) {
						this.diceIndex = this.dice.Length - 1;
					}
					if (this.diceIndex > this.dice.Length) {
						this.diceIndex = 0;
					}
				} else {
					// Subtracting (0,-3,0) puts the target 3 units above the chosen die; each
					// frame closes a 3×deltaTime share of the gap.
					this.transform.position = Vector3.Lerp (this.transform.position, this.dice[this.diceIndex].transform.position - new Vector3 (0, -3, 0), 3 * Time.deltaTime);
				}
			}
			// With isFade set, a menu or reroll choice raises fade at fadeSpd per second, and the
			// level loads once it reaches 1.
			if (this.isFade) {
				if (this.selectMenuState == 1 || this.selectMenuState == 2) {
					if (!(this.fade > 1)) {
						this.fade += this.fadeSpd * Time.deltaTime;
					}
				}
				if (this.selectMenuState == 0) {
					if (!(this.overFade > 0.5f)) {
						this.overFade += this.overFade * Time.deltaTime;
					}
				}
				// Reaching 1 also hides the buttons; with state 0 nothing loads.
				if (this.fade >= 1) {
					this.fadeButtons = false;
					if (this.selectMenuState == 1) {
						Application.LoadLevel (0);
					}
					if (this.selectMenuState == 2) {
						Application.LoadLevel (Application.loadedLevel);
					}
				}
			} else {
				// Without isFade, fade falls toward 0 to reveal the scene and can end slightly
				// below 0.
				if (!(this.fade < 0)) {
					this.fade -= this.fadeSpd * Time.deltaTime;
				}
			}
		}
		/// <summary>
		/// Sorts into descending order. For each output slot it scans for an unused entry equal to
		/// curFaceVal; when none is left, it lowers curFaceVal and tries the same slot again.
		/// Example: {3,6,3} gives 6 after counting down from 102, then 3 and 3, since
		/// checkedFaceValues skips the first 3 on the second pass.
		/// </summary>
		public virtual void  SortFaceValues ()
		{
			int sortedIndex = 0;
			while (sortedIndex < this.sortedFaceValues.Length) {
				// -666 marks the slot as still empty for the check below.
				this.sortedFaceValues[sortedIndex] = -666;
				int valueIndex = 0;
				while (valueIndex < this.faceValues.Length) {
					if (this.faceValues[valueIndex] == this.curFaceVal && !this.checkedFaceValues[valueIndex]) {
						this.sortedFaceValues[sortedIndex] = this.faceValues[valueIndex];
						this.checkedFaceValues[valueIndex] = true;
						// Jumping valueIndex to the end stops the scan at the first match, so
						// duplicates fill separate slots.
						valueIndex = this.faceValues.Length;
					}
					valueIndex++;
				}
				if (this.sortedFaceValues[sortedIndex] == -666) {
					this.curFaceVal--;
				} else {
					sortedIndex++;
				}
			}
			// Appends the values separated by commas, with a blank line after the last: {6,3,3}
			// adds "6, 3, 3" and two newlines after "Results:".
			this.FVNum = 0;
			int stringIndex = 0;
			while (stringIndex < this.sortedFaceValues.Length) {
				this.FVNum++;
				// A face value of 101 prints as an exclamation mark instead of a number.
				if (this.sortedFaceValues[stringIndex] == 101) {
					this.numString += "  !  ";
				} else {
					this.numString += this.sortedFaceValues[stringIndex];
				}
				if (this.FVNum > 0 && this.FVNum < this.sortedFaceValues.Length) {
					this.numString += ", ";
				} else {
					this.numString += "\n\n";
				}
				stringIndex++;
			}
		}
		/// <summary>
		/// Stacks a grey box, an icon chosen by isScrollMenu[0] and a transparent button on one
		/// rect. That rect uses the panel's textHeight − textScroll × scrollVar[0] offset, so the
		/// toggle rides on the panel's lower edge.
		/// </summary>
		public virtual void  UpDownBtn ()
		{
			GUI.skin.GetStyle ("whiteIcon").fontSize = (int)(40 * this.SS);
			GUI.Box (new Rect ((float)Screen.width / 2 + 150 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] - 45 * this.SS, 50 * this.SS, 50 * this.SS), string.Empty, "grayBtn");
			if (this.isScrollMenu[0]) {
				GUI.Box (new Rect ((float)Screen.width / 2 + 150 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] - 45 * this.SS, 50 * this.SS, 50 * this.SS), "\uF107 ", "whiteIcon");
			} else GUI.Box (new Rect ((float)Screen.width / 2 + 150 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] - 45 * this.SS, 50 * this.SS, 50 * this.SS), "\uF106 ", "whiteIcon");
			if (GUI.Button (new Rect ((float)Screen.width / 2 + 150 * this.SS, this.textHeight - this.textScroll * this.scrollVar [0] - 45 * this.SS, 50 * this.SS, 50 * this.SS), string.Empty)) {
				// Toggling only sets the target; ScrollDownFunct eases scrollVar[0] over the next
				// frames. The lower-pitched click plays only when the panel starts to collapse.
				this.isScrollMenu[0] = !this.isScrollMenu[0];
				if (this.isScrollMenu[0]) {
					this.clickOut ();
				}
			}
		}
		/// <summary>
		/// Eases scrollVar[x] toward 1 when isScrollMenu[x] is set and toward 0 otherwise. It moves
		/// five times the remaining gap per second and clamps at the ends. Example: from 0 at
		/// deltaTime 0.02 the first step gives 0.1 and the next 0.19.
		/// </summary>
		public virtual void  ScrollDownFunct (int x)
		{
			if (this.isScrollMenu[x]) {
				if (!(this.scrollVar[x] >= 1)) {
					this.scrollVar[x] = this.scrollVar[x] + (1 - this.scrollVar[x]) / 2 * 10 * Time.deltaTime;
					if (!(this.scrollVar[x] < 1)) {
						this.scrollVar[x] = 1;
					}
				}
			} else {
				if (!(this.scrollVar[x] <= 0)) {
					this.scrollVar[x] = this.scrollVar[x] - this.scrollVar[x] / 2 * 10 * Time.deltaTime;
					if (!(this.scrollVar[x] > 0)) {
						this.scrollVar[x] = 0;
					}
				}
			}
		}
		/// <summary>
		/// Moves fadeButtonFloat linearly at 5 per second, clamped to 0..1, so buttons fade fully
		/// in or out in 0.2 seconds.
		/// </summary>
		public virtual void  FadeInFunct ()
		{
			if (this.fadeButtons) {
				if (!(this.fadeButtonFloat >= 1)) {
					this.fadeButtonFloat += 5 * Time.deltaTime;
					if (!(this.fadeButtonFloat < 1)) {
						this.fadeButtonFloat = 1;
					}
				}
			} else {
				if (!(this.fadeButtonFloat <= 0)) {
					this.fadeButtonFloat -= 5 * Time.deltaTime;
					if (!(this.fadeButtonFloat > 0)) {
						this.fadeButtonFloat = 0;
					}
				}
			}
		}
		/// <summary>
		/// The three click helpers play the click clip at control.volume on this object's
		/// AudioSource; clickNow and clickIn use pitch 1.2, clickOut a lower 0.8.
		/// </summary>
		public virtual void  clickNow ()
		{
			this.audio.clip = this.click;
			this.audio.volume = control.volume;
			this.audio.pitch = 1.2f;
			this.audio.Play ();
		}
		public virtual void  clickIn ()
		{
			this.audio.clip = this.click;
			this.audio.volume = control.volume;
			this.audio.pitch = 1.2f;
			this.audio.Play ();
		}
		public virtual void  clickOut ()
		{
			this.audio.clip = this.click;
			this.audio.volume = control.volume;
			this.audio.pitch = 0.8f;
			this.audio.Play ();
		}
		public virtual void  Main ()
		{
		}
	}
