/*
 * Drives one die from grab to result. A press on an unthrown die makes it follow the pointer,
 * recording its per-frame movement and adding random spin. Release or reaching a screen edge
 * throws the die with its averaged movement and turns gravity on. At rest, StopMoving reads the
 * top face into facevalue. The notouch and ranOnce flags latch, so each die is thrown once and
 * read once.
 */
using UnityEngine;

public class DiceRoller : MonoBehaviour {
	public bool touched = false;
	bool notouch =false;
		bool mouseDown = false;
	Vector3 mousePos;
	public Vector3 dieOffset;
	public Vector3 [] diePos;
	public bool sleeping = false;
	public bool readOnce = false;
	bool ranOnce=false;
	bool sideways = false;
	bool bogus= false;
	public int facevalue;
	public GameObject[] face;
	public Vector3 curVal;
	
	public GameObject highVal;
	public float highfloat;
	public int highName;
	int Xvel;
	int Zvel;
	Vector3 Dvel;

	public Vector3 curMousePos;
	public Vector3 preMousePos;
	MeshCollider meshCol;
	public AudioClip[] sound;
	public float nextTime = 0;
	
	public bool isScatter;
	public bool isArtilary;
	public string bearing;


	float pulseTimer;
	float radius = 0.25f;
	float power = 0.5f;
	
	float reaction = 0.01f;

	Vector2 touchPosition = new Vector2(0,0);
	
	bool nope = false;
	// Use this for initialization
	public virtual void Start () {
		meshCol =(MeshCollider) gameObject.GetComponent(typeof(MeshCollider));
		rigidbody.useGravity = false;
		
		diePos = new Vector3[5];
		pulseTimer = 1+ Random.Range(-0.5f,0.5f);
		dieOffset = new Vector3 (Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f));
	}
	

	// Update is called once per frame
	public virtual void Update () {
	if (control.isPC ==true) {
			if (Input.GetMouseButtonDown(0)&&notouch == false){
			mouseDown = true;
			touched = true;
			}
		}
		else if (Input.touchCount >0 )
		{ 
			if (Input.GetTouch(0).phase == TouchPhase.Began&&notouch == false){
			mouseDown = true;
			touched = true;
			}
		}
				MoveWithMouse();
		// The read runs only when both speeds are near zero, the velocity is exactly zero and the
		// die has been thrown; StopMoving sets ranOnce, which blocks a second read.
		if(!(rigidbody.velocity.sqrMagnitude >0.01f))
			if(!(rigidbody.angularVelocity.sqrMagnitude >0.01f))

		
		 if(gameObject.rigidbody != null)
         {
               //The object has a rigidbody
			if (rigidbody.velocity.magnitude == 0 &&notouch == true&& ranOnce == false) {

			
				StopMoving();
				PushDieAwayStop();
					
				}
		}
	}
	
	public virtual void MoveWithMouse () {
		if (touched == true){

			if (control.isPC ==true) {
		mousePos = Input.mousePosition;}
		else if (Input.touchCount >0 )
		{ mousePos =Input.GetTouch(0).position;}
		// Projects the pointer to a world point 27 units from the camera, shifted by the random
		// offset fixed in Start.
		Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x,mousePos.y,27f));
 		transform.position = temp+dieOffset;
		}
		
		if (mouseDown == true&&notouch==false) {
		
			preMousePos = curMousePos;
			curMousePos = transform.position;
			// Spin is rate-limited: once rollerMenu.dRandTimer passes nextTime, nextTime moves 0
			// to 2 beyond it, and the torque grows with drag distance and with Time.time.
			if (!(nextTime >=rollerMenu.dRandTimer)) {
			nextTime = rollerMenu.dRandTimer + Random.Range(0f,2f);
			
			rigidbody.AddRelativeTorque(new Vector3((curMousePos.x-preMousePos.x)*Random.Range(-10,50)*Time.time,Random.Range(-50,50)*Time.time,(curMousePos.z-preMousePos.z)*Random.Range(-10,50)*Time.time));
			}
			
			// The older deltas shift up one slot first, then the newest goes into slot 0, so the
			// five slots hold the last five moves.
			for (int i = 4; i >= 1; i--) {
				diePos [i] = diePos [i - 1];
			}
			diePos[0]= (curMousePos-preMousePos);
			
			
		}
		
		if (notouch ==false) {
			if (control.isPC ==true) {
			// Releasing the button, or moving the pointer within 10 pixels of any screen edge,
			// throws the die.
			if(Input.GetMouseButtonUp (0)||
			   Input.mousePosition.y > Screen.height-10||
			   Input.mousePosition.y < 10||
			   Input.mousePosition.x > Screen.width -10||
			   Input.mousePosition.x < 10){
			notouch = true;
			touched = false;
			for (int i =0; i<= diePos.Length-1;i++)
			Dvel = Dvel +diePos[i];
			// The sum over five slots is divided by 5 and then multiplied by 10. Deltas of
			// (0.1,0,0.05) in every slot give (1,0,0.5), before up to 1 of random x and z jitter
			// and a downward y of 0 to 1.
			Dvel = Dvel/diePos.Length*10;
			Dvel = new Vector3(Dvel.x+Random.Range(-1f,1f), Random.Range(-1f,0f),Dvel.z+Random.Range(-1f,1f));
			rigidbody.useGravity = true;
			rigidbody.velocity = Dvel;
			}}
			else if (Input.touchCount >0 )
			{
				touchPosition = Input.GetTouch(0).position;
				if (Input.GetTouch(0).phase == TouchPhase.Ended||
				    touchPosition.y > Screen.height -10||
				    touchPosition.y < 10||
				    touchPosition.x > Screen.width -10||
				    touchPosition.x < 10){
					notouch = true;
					touched = false;
					for (int i =0; i<= diePos.Length-1;i++)
						Dvel = Dvel +diePos[i];
					Dvel = Dvel/diePos.Length*10;
					Dvel = new Vector3(Dvel.x+Random.Range(-1f,1f), Random.Range(-1f,0f),Dvel.z+Random.Range(-1f,1f));
					rigidbody.useGravity = true;
					rigidbody.velocity = Dvel;
				}
			}
		
	}
	}
	
	public virtual void StopMoving () {

			sleeping = true;
		ranOnce = true;
			foreach (GameObject go in face){

			// Adding the die's position to both sides still compares the faces' world heights, so
			// the highest face wins; the first face seeds highVal.
			curVal = go.transform.position +transform.position;
			if (highVal == null)
		 	highVal = go;
			if (curVal.y >highVal.transform.position.y+transform.position.y)
					highVal = go;
			}
		// Faces must be named with their number or int.Parse throws. In percent mode, a d10
		// showing "10" reads as 0.
		if (control.roleType == diceRollTypes.percent) {

			if (gameObject.name == "d10(Clone)") {

				if (highVal.gameObject.name == "10") {
						facevalue = int.Parse ("0");

				} else {
						facevalue = int.Parse (highVal.gameObject.name);
				}
			} else {
				facevalue = int.Parse (highVal.gameObject.name);
			}
		
		} else {
			facevalue = int.Parse (highVal.gameObject.name);
		
		}
	}
	
	
	
	public virtual void PushDieAway () {
		var position = transform.position;
		// The sphere also finds this die's own collider, whose direction is zero; other
		// rigidbodies not named "wall" get a horizontal push.
		var col = Physics.OverlapSphere(position,radius);
		var v3Dir = new Vector3();
		foreach(var collider in col)
			if(collider && collider.rigidbody && collider.transform.name !="wall")
			{
			v3Dir = Vector3.Normalize(collider.transform.position - position);
			v3Dir = new Vector3(v3Dir.x,0,v3Dir.z);
			collider.rigidbody.AddForce(v3Dir * power * Time.deltaTime);}
	}
	public virtual void PushDieAwayStop () {
		if  (!nope)    {
		var position = transform.position;
		var col = Physics.OverlapSphere(position,radius);
		var v3Dir = new Vector3();

		if (col.Length ==0)
			nope = true; // The dice didn't collide with anything
		foreach(var collider in col) // The dice collided with at least 1 thing
			if(collider && collider.rigidbody && collider.transform.name !="wall")
			{
			 v3Dir = Vector3.Normalize(collider.transform.position - position);
				v3Dir = new Vector3(v3Dir.x,0,v3Dir.z);	
				// Moves both transforms directly, by equal and opposite horizontal steps, which
				// separates dice that settled overlapping.
				collider.transform.position = collider.transform.position + v3Dir * power * Time.deltaTime;
				transform.position = transform.position - v3Dir * power * Time.deltaTime;
			 }
			}
	}
public virtual void PlayAudio (AudioClip x) {
		audio.clip = x;
		audio.volume = Random.Range(0,control.volume);
		audio.pitch = Random.Range(0.6f,1.5f);
		audio.Play();

}
		
	
	public virtual void OnCollisionEnter( Collision col){
			if(col.collider.tag == "wall")
			PlayAudio(sound[Random.Range(0,3)]);
		
				}

}
