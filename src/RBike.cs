/*
 * Drives a 2D physics motorbike with a rider. FixedUpdate turns touches on UI-camera colliders
 * into throttle (_vertical) and lean (_horizontal), poses the rider through CharController, pushes
 * the body when the back wheel is grounded, tracks air time and flips, and switches engine sounds.
 * Exploid and Spike handle crashes: ConvertAnimToPhyChar detaches the ragdoll and ConvertBodyTo3D
 * hands the bike to a 3D rigidbody, then the level failure is reported after a delay. In
 * multiplayer, a crash instead respawns the bike above its start point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class RBike : MonoBehaviour {
	
	private Rigidbody2D body;
	public Rigidbody2D frontwheel;
	public Rigidbody2D backwheel;
	public Rigidbody2D charbody;
	public WheelJoint2D backwheeljoint;
	public WheelJoint2D frontwheeljoint;
	public GameObject FSuspension;
	public GameObject BWheelRod;
	/// <summary>
	/// Child whose local position becomes the 2D body's centre of mass in Start.
	/// </summary>
	public Transform COM;
	public Camera UICamera;
	public float _horizontal;
	private float _vertical;
	private Vector2 BikeDirection ;
	RaycastHit hit;
	float angvel;
	public GameObject AnChar,PhChar;
	public GameObject bike3d_col;
	private GameObject fullset;
	private float wheelradius;
	/// <summary>
	/// 0 while riding; a crash sets 1, which makes FixedUpdate return immediately so input no
	/// longer drives the bike.
	/// </summary>
	public int holded = 0;
	public bool IsMobile ;
	public GameObject LeanJoyStick;
	RaycastHit2D rayHit_front;
	RaycastHit2D  rayHit_back;
	public GameObject Hipp,Spineobj,rightLeg,leftleg,righthand,lefthand;
	public GameObject BikeParent;
	public Vector3 SafePointPos_MultiPlayer;
	private SoundManager _Soundmanagersource;
	/// <summary>
	/// Assigned in Start, so it refers to the bike whose Start ran last.
	/// </summary>
	public static RBike obj=null;
	bool isRegenerating = false;




	bool onPress;
	/// <summary>
	/// initXpos is the mouse x captured when the lean joystick is touched; JoyStickFunction turns
	/// the drag from it into offset and then into _horizontal.
	/// </summary>
	float initXpos,xDeff,offset;
	public RaycastHit2D Hit2d;
	public Text Speed_txt;
	
	/// <summary>
	/// Push strength passed to ApplyTorqueBike each physics step; AddExtraForce raises it for a
	/// while and ResetForce puts back 1300.
	/// </summary>
	private int movingforce = 1300,Bikesoundindex;
	/// <summary>
	/// Rotationvalue scales lean into spin: 80 on the ground, 180 in the air, and a change between
	/// the two marks the landing or takeoff step. The joystick x is clamped between maxRight (-7)
	/// and maxLeft (-5).
	/// </summary>
	private float Rotationvalue =80,maxRight = -7f,maxLeft = -5f;
	private Vector3 objPos = Vector3.zero;
	/// <summary>
	/// Whole flips: at each landing, the rotation gathered in the air is divided by 360, floored
	/// and added here.
	/// </summary>
	public static int Totalstunts;
	private float stuntrotatinvalue,stuntrotatinvalueinitialvalue;
	/// <summary>
	/// maxvalue and minvalue track heights during a jump; at landing, the drop between them sets
	/// the impulse on the spine.
	/// </summary>
	private float yvalue,diffvalue,minvalue,maxvalue;
	private int hipForce;
	/// <summary>
	/// Lets the ground sound play once after throttle is released; holding throttle with no lean
	/// re-arms it.
	/// </summary>
	bool runOnce = true;

	void Start () {
		Menu_BikeMaster.goingtoFail = false;
		// Start position becomes the respawn point that Regenerate uses.
		if (Menu_BikeMaster.IsMultiPlayer)
			SafePointPos_MultiPlayer = this.transform.position;

		// The control buttons are hit-tested through this camera loaded from Resources, so
		// FixedUpdate depends on it existing.
		GameObject UIcam = Instantiate(Resources.Load("UICamera(Controls)")) as GameObject;
		UICamera = UIcam.GetComponent<Camera>();
		LeanJoyStick = GameObject.Find ("LeanJoyStick");

		obj = this;
		body = GetComponent<Rigidbody2D> ();
		// centerOfMass is in the body's local space, so COM's local position is used.
		body.centerOfMass = new Vector2 (COM.localPosition.x,COM.localPosition.y);

		if (SmoothFollowCs.mee)
			SmoothFollowCs.mee.player = this.transform;
		
		
		
		if(SmoothFollowCs.mee)
			SmoothFollowCs.mee.playerhead = Hipp.transform;

		// Deactivating and then reactivating the ragdoll re-runs the disable and enable callbacks
		// of its components.
		PhChar.SetActive (false);
		PhChar.SetActive (true);
		wheelradius = frontwheel.transform.GetComponent<CircleCollider2D>().radius;

		holded = 0;

		// Any value other than Vector3.one is a save point the bike starts from.
		if (GameController.savepoint != Vector3.one) {
			this.transform.position = GameController.savepoint;
		}

		IsMobile = true;
		if (SoundManager.obj) {

			_Soundmanagersource = SoundManager.obj;
			_Soundmanagersource.stopBikeSound ();
			_Soundmanagersource.playBikeSound (0,0,true);
		}

		if (Menu_BikeMaster.IsMultiPlayer) {
			InvokeRepeating ("ValuesUpdate", 0, 0.1f);
		}
	}
	/// <summary>
	/// Places the bike 2 units above the recorded point, upright, and clears isRegenerating so a
	/// later crash can schedule another respawn.
	/// </summary>
	void Regenerate(){
		Vector3 sp = SafePointPos_MultiPlayer;
		sp.y += 2;
		this.transform.position = sp;
		this.transform.rotation = Quaternion.Euler (Vector3.zero);
		isRegenerating = false;
	}


	/// <summary>
	/// In multiplayer, isRegenerating swallows repeat crashes until the 1 s respawn runs. Otherwise
	/// the limbs are released, the 3D collider becomes the root with this bike under it, the
	/// ragdoll is unparented and control is frozen.
	/// </summary>
	public void ConvertAnimToPhyChar(){
		if (Menu_BikeMaster.IsMultiPlayer) {
			if (!isRegenerating) {
				isRegenerating = true;
				Invoke ("Regenerate", 1);
			}
			return;
		}else{
		RemoveJoints ();
		fullset = this.transform.gameObject;
		bike3d_col.transform.parent = null;
		this.transform.parent = bike3d_col.transform;
			PhChar.transform.parent = null;
			if (holded == 0) {
				holded = 1;
			}
			// The collider gets twice the bike's forward speed: a body velocity of (5, -2) gives
			// (10, -2, 0).
			bike3d_col.GetComponent<Rigidbody> ().velocity = new Vector3 (body.velocity.x * 2, body.velocity.y, 0);
		}
	}
	void RemoveJoints(){
		// The hips get three times the forward speed so the rider is thrown ahead; the four limb
		// objects carrying hinge joints are deactivated.
		PhChar.transform.FindChild ("Hips001").GetComponent<Rigidbody> ().velocity = new Vector3 (body.velocity.x * 3, body.velocity.y, 0);
		rightLeg.GetComponent<HingeJoint> ().gameObject.SetActive(false);
		leftleg.GetComponent<HingeJoint> ().gameObject.SetActive(false);
		righthand.GetComponent<HingeJoint> ().gameObject.SetActive(false);
		lefthand.GetComponent<HingeJoint> ().gameObject.SetActive(false);

	}
	/// <summary>
	/// Destroys the bike, its 3D collider, both rider versions and the control camera created in
	/// Start.
	/// </summary>
	public void ClearBikeSet(){
		Destroy (fullset);
		Destroy (bike3d_col);
		Destroy (PhChar);
		Destroy (AnChar);
		Destroy (UICamera.gameObject);
	}
	/// <summary>
	/// Freezes the 2D bike and its wheels (kinematic, zero velocity) and lets the 3D collider
	/// continue under 3D physics. goingtoFail is raised before the failure report is scheduled.
	/// </summary>
	public void ConvertBodyTo3D()
	{
		if (Menu_BikeMaster.IsMultiPlayer) {
			return;
		}

		Menu_BikeMaster.goingtoFail = true;
		if(SmoothFollowCs.mee)
		SmoothFollowCs.mee.Islongview2 = false;
		body.isKinematic = true;
		body.velocity = new Vector2 (0, 0);
		bike3d_col.GetComponent<Rigidbody> ().isKinematic = false;
		frontwheel.isKinematic = backwheel.isKinematic = true;

		// Normal levels wait 2 s before reporting failure; the LevelEditor and LEVEL_USERS scenes
		// wait 0.5 s.
		if(Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS"){
			Debug.Log ("notify lfail to GameCOntroller");
			Invoke ("NotifyLevelFail", 2f);
		}
			else Invoke ("NotifyLevelFail", 0.5f);


		// The crash sound is skipped once the level is completed.
		if (SoundManager.obj && !GameController.isLevelCompleted) {
			SoundManager.obj.PlaySource2Clip (1,0);

		}
	}
	void NotifyLevelFail(){
		Debug.Log ("Notifying level fail.. in Rbike " + Application.loadedLevelName);

			// Uses the same scene-name test as the scheduling code to pick GameController or
			// LevelEditorController.
			if(Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS" )
				GameController.NotifyLevelFail();
			else LevelEditorController.NotifyLevelFail();
	}
	public void Exploid(){
		Debug.LogError ("Explod---");
		// Bikes tagged Opponent ignore explosions.
		if (this.transform.tag == "Opponent") {
			return;
		}
		ConvertAnimToPhyChar ();
		ConvertBodyTo3D ();

		if (Menu_BikeMaster.IsMultiPlayer) {
			return;
		}

	}
	/// <summary>
	/// Takes the same crash path as Exploid but without the Opponent check, then adds forces that
	/// push the 3D collider forward and up and the hips back and sharply up.
	/// </summary>
	public void Spike()
	{
		Debug.LogError ("Explod---");
		ConvertAnimToPhyChar ();
		ConvertBodyTo3D ();
		bike3d_col.GetComponent<Rigidbody> ().AddForce (500,500,0);
		PhChar.transform.FindChild ("Hips001").GetComponent<Rigidbody> ().AddForce (-500, 6000,0);
	}

	void ValuesUpdate()
		{
		if (Menu_BikeMaster.IsMultiPlayer && !GameController.isLevelCompleted) {

		}
	}
	#region physicsupdate
	public bool Isinair=false;
	/// <summary>
	/// Does nothing while paused or after a crash.
	/// </summary>
	void FixedUpdate () {
        if (BikeUpgrade.IsGamePaused == true)
        {
            return;
        }

        if (holded == 1) {
			return;
		}
		// Each touch is raycast through the UI camera against 3D colliders. Named buttons nudge an
		// axis by 0.1 per physics step, clamped to [-1, 1], so holding forward reaches full
		// throttle after 10 steps. With no touch, both axes drop to 0 at once.
		if (Input.touchCount > 0) {

			foreach(Touch touch in Input.touches){ 

				Ray ray = UICamera.ScreenPointToRay(touch.position);
				
				if(Physics.Raycast(ray, out hit))
				{
					
					if (hit.transform.gameObject.name == "ForwardInput") {
						_vertical += 0.1f;
						if(_vertical>1)
							_vertical = 1;
					}
					if (hit.transform.gameObject.name == "BackwardInput") {
						_vertical -= 0.1f;
						if(_vertical<-1)
							_vertical = -1;
					}
					if (hit.transform.gameObject.name == "LeftLean") {
						_horizontal -= 0.1f;
						if(_horizontal<-1)
							_horizontal = -1;
					}
					if (hit.transform.gameObject.name == "RightLean") {
						_horizontal += 0.1f;
						if(_horizontal>1)
							_horizontal = 1;
					}
					if (hit.transform.gameObject.name == "LeanJoyStick") {
						if(_horizontal>1)
							_horizontal = 1;
						onPress = true;
						// The drag origin is taken from Input.mousePosition, not from the touch.
						initXpos=Input.mousePosition.x;
					}
				}
			}

		} else {
			_vertical = 0;
			_horizontal = 0;
			onPress = false;
		}

		// Lean input chooses the rider pose. With no lean, the pose follows the body's z angle
		// (0–360): 45–90 leans forward, 270–315 leans back, 10–45 and above 355 give the ride
		// pose, and any other angle is normal.
		if (_horizontal > 0) {

			CharController.obj.LeanForward();
		}
		else if(_horizontal < 0){
			
			CharController.obj.LeanBackWard();
		}
		else{
			if(body.transform.localEulerAngles.z > 45 && body.transform.localEulerAngles.z < 90 ){
				CharController.obj.LeanForward();
			}
			else if(body.transform.localEulerAngles.z > 270 && body.transform.localEulerAngles.z < 315 ){
				CharController.obj.LeanBackWard();
			}
			else if(body.transform.localEulerAngles.z > 10 && body.transform.localEulerAngles.z < 45){
				CharController.obj.RidePose();
			}
			else if(body.transform.localEulerAngles.z <= 360 && body.transform.localEulerAngles.z > 355){
				CharController.obj.RidePose();
			}
			else{
				CharController.obj.LeanNormal();
			}
		}
		
		

		// Throttle without lean throws the hips back and up with a velocity change each step; no
		// throttle gives them a small forward and upward nudge.
		if(_vertical > 0 && _horizontal == 0){
			CharController.obj.RidePose();
			hipForce = 200;
			Hipp.GetComponent<Rigidbody>().AddForce (new Vector3(-1*hipForce,300, 0), ForceMode.VelocityChange);

			if (runOnce) {
				runOnce = false;
			}
		}
		else if(_vertical == 0){
			Hipp.GetComponent<Rigidbody>().AddForce (new Vector3(10,50, 0), ForceMode.VelocityChange);
			// Plays only on a grounded step after throttle was held, then waits until throttle is
			// held again.
			if (!runOnce && !Isinair) {
				runOnce = true;
				_Soundmanagersource.playBikeGroundSound(2,0,false);
			}
			if (SmoothFollowCs.mee)
			{
				SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;
			}
		}
		else if(_vertical <=0){
			if (SmoothFollowCs.mee) {
				SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;
			}
		}
		// At an x speed of 2 or less, the long camera views are always switched off.
		if (body.velocity.x <= 2)
		if(SmoothFollowCs.mee)
			SmoothFollowCs.mee.Islongview = SmoothFollowCs.mee.Islongview2 = SmoothFollowCs.mee.Islongview3 = false;
		
			
		
		
		// Each probe starts just below the bottom of its wheel and reaches a further radius plus
		// 0.01 along the bike's own down axis, so only a surface close under the wheel counts.
		Vector2 f_wheelPos = frontwheel.transform.position - this.transform.up*(wheelradius+0.01f);
		Vector2 b_wheelPos = backwheel.transform.position - this.transform.up*(wheelradius+0.01f);
		rayHit_front = Physics2D.Raycast (f_wheelPos, -this.transform.up,wheelradius+0.01f );
		rayHit_back = Physics2D.Raycast (b_wheelPos, -this.transform.up,wheelradius+0.01f );

		BikeDirection = frontwheel.position - backwheel.position;
		BikeDirection.Normalize ();
		// Full right lean (1) gives -80 × 0.75 = -60 degrees/s on the ground and -135 in the air;
		// left lean gives the positive values.
		angvel = -_horizontal * Rotationvalue;
		angvel = angvel * 0.75f;

		// The throttle push needs a grounded back wheel and no right lean (angvel ≥ 0).
		if (rayHit_back.collider != null && angvel >=0) {
			ApplyTorqueBike (movingforce);
		}
		
		
		// With both wheels grounded, an Attach surface under either wheel parents the upgrade bike
		// to the back wheel's surface so it rides along with it. A Bomb under the front wheel
		// crashes the bike, Savepoint1 leaves things as they are, and any other case unparents the
		// bike.
		if (rayHit_back && rayHit_back.collider && rayHit_front && rayHit_front.collider) {
		
		if (rayHit_front.collider.tag == "Attach" || rayHit_back.collider.tag == "Attach") {
				if(BikeUpgrade.Instance)BikeUpgrade.Instance.Bike.transform.SetParent (rayHit_back.collider.transform);
			}
		else if (rayHit_front.collider.tag == "Bomb") {
					Debug.LogError (">>>>>>>>>>>>>>>>>>>>>>>>>>" + rayHit_front.collider.tag);
					Exploid ();
			}
		else if (rayHit_front.collider.tag == "Savepoint1") {
		} else {
		if (rayHit_front.collider.tag == "Attach" && rayHit_back.collider.tag == "Attach" || (rayHit_front.collider == null && rayHit_back.collider == null)) {

				} else {
					if(BikeUpgrade.Instance)BikeUpgrade.Instance.Bike.transform.SetParent (null);
				}
			} 
		} else
			{
				if(BikeUpgrade.Instance)BikeUpgrade.Instance.Bike.transform.SetParent (null);
			}
		
		
		// A hit within 1 unit straight below the bike's origin counts as grounded; Rotationvalue
		// still being 180 means this is the landing step.
		if(Physics2D.Raycast (new Vector2 (this.transform.position.x,this.transform.position.y), Vector2.up * -1,1))
		{
				if(Rotationvalue!=80)
			{
				// Example: the jump peaks at y = 12 and the last airborne y was 4, so the drop of
				// 8 (capped at 100) gives an impulse of mass × 8 × 0.35 against the spine's
				// forward axis.
				maxvalue = Mathf.Clamp(Mathf.Abs(maxvalue - minvalue),0,100);
				Spineobj.GetComponent<Rigidbody>().AddForce(Spineobj.transform.forward * Spineobj.GetComponent<Rigidbody>().mass * Mathf.Abs(maxvalue) * -0.35f, ForceMode.Impulse);
				maxvalue = minvalue = 0;
					_Soundmanagersource.playBikeGroundSound(1,0,false);

				// Air rotation grows by 3 × _horizontal per step, so 120 steps at full lean add
				// 360 and count one flip; 750 would floor to 2.
				Totalstunts += Mathf.FloorToInt(Mathf.Abs(stuntrotatinvalue - stuntrotatinvalueinitialvalue)/360);
				stuntrotatinvalue = 0;
			}
			Rotationvalue= 80;
			Isinair = false;
				
		}else{
				if(Rotationvalue!=180)
				{
					// On the takeoff step, both heights start at the current y, the spine's motion
					// is zeroed and the start angle is recorded.
					maxvalue = minvalue =transform.position.y;
					
				Spineobj.GetComponent<Rigidbody>().velocity = Vector3.zero;
				Spineobj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
					_Soundmanagersource.playBikeGroundSound(0,0,false);

					stuntrotatinvalue = stuntrotatinvalueinitialvalue = transform.eulerAngles.z;

			}
			Rotationvalue= 180;
				minvalue=transform.position.y;
		
		

				// maxvalue keeps the height of largest magnitude seen during the jump.
				if(Mathf.Abs(maxvalue) <= Mathf.Abs(minvalue))
				{
					maxvalue = minvalue;
				}
				Isinair = true;



				stuntrotatinvalue += 3 * _horizontal;

		}
		
		// Leaning back (angvel > 0) always sets the spin. Leaning forward sets it only with the
		// front wheel off the ground or at x speed ≤ 0.2; with the back wheel grounded it also
		// pushes at force 1500 and turns the front wheel by -500 × throttle.
		if (angvel != 0) {
			if (angvel > 0) {
				body.angularVelocity = angvel;
			}
			else{

				if (rayHit_front.collider == null) {
					body.angularVelocity = angvel;
				}
				if (rayHit_back.collider != null) {
					ApplyTorqueBike (1500);
					if (body.velocity.x <= 0.2)
					{
						body.angularVelocity = angvel;
					}
					frontwheel.AddTorque (-500*_vertical);
				}
				else if (rayHit_back.collider == null) {
						if (body.velocity.x <= 0.2)
						{
							body.angularVelocity = angvel;
						}
				}
			}
			
		}
		
		
		if (rayHit_back.collider && _vertical == 0) {
			
		}
		// An airborne back wheel still spins with throttle, at -100 × _vertical.
		if (rayHit_back.collider == null) {
			backwheel.AddTorque (-100*_vertical);
		}
		// Keeps the suspension on the front wheel and points the rod from its pivot toward the
		// back wheel; Atan2 returns radians, so they are converted to degrees for the z angle.
		FSuspension.transform.position = frontwheel.transform.position;
		Vector3 rodDir = backwheel.transform.position - BWheelRod.transform.position;
		Vector3 rodAngles = BWheelRod.transform.eulerAngles;
		float rodAngle = Mathf.Atan2 (rodDir.y, rodDir.x);
		rodAngles.z = rodAngle * Mathf.Rad2Deg;
		BWheelRod.transform.eulerAngles = rodAngles;


		// Forward x speed is held at 17 at most.
		if (body.velocity.x >= 17) {
			body.velocity = new Vector3 (17, body.velocity.y,0);
		}
		// Bikesoundindex records which engine loop is playing, so the clip changes only when speed
		// crosses 3.
		if (body.velocity.magnitude > 3) {
			if (Bikesoundindex == 0) {
				Bikesoundindex = 1;
				_Soundmanagersource.playBikeSound (1,0,true);
			}
		} else {
			if (Bikesoundindex == 1) {
				Bikesoundindex = 0;
				_Soundmanagersource.playBikeSound (0,0,true);
			}
		}

	}
	#endregion



	float forceAdding = 200f;
	public float BoostSpeed=1500;
	void removeForce(){
		forceAdding = 0;
	}
	bool Isbooster=false;
	/// <summary>
	/// Isbooster keeps a second boost from starting while one is running.
	/// </summary>
	public void SetBoosterForce()
	{
		if(Isbooster == false)
		StartCoroutine (AddBForce ());
	}
	/// <summary>
	/// Acts only at x speeds from -15 to 18. Throttle clears drag and pushes along the
	/// wheel-to-wheel direction, for example 0.5 × 1300 = 650. Braking sets drag 25 for 0.4 s.
	/// </summary>
	public void ApplyTorqueBike (int force) {
	
		if (body.velocity.x <= 18 && body.velocity.x >= -15) {
			if (_vertical > 0) {
					body.drag = 0;
					body.AddForce (_vertical * BikeDirection * force);
				} else if (_vertical < 0) {
					body.drag = 25;
					Invoke ("ResetDrag", 0.4f);
				}
			}
	}
	private void ResetDrag()
	{
		body.drag = 0;
	}
	/// <summary>
	/// 200 pushes spaced at least 0.01 s apart in scaled time; a push is applied only while the
	/// back wheel is grounded.
	/// </summary>
	IEnumerator AddBForce()
	{
		Isbooster = true;
		for (int i=0; i<200; i++) {
			if(rayHit_back.collider != null)
			{
				body.AddForce( BikeDirection*BoostSpeed);
			}
			yield return new WaitForSeconds(0.01f);

		}
		Isbooster = false;
	}
	public IEnumerator Addangularforce()
	{
		// Sets timeScale to 0, waits in real time and restores normal speed at the end.
		Time.timeScale = 0;
		// Each of the 100 iterations pushes up at 12000 and forward at 2000 only while the back
		// wheel is grounded.
		for (int i=0; i<100; i++) {
			if(rayHit_back.collider != null)
			{
				body.AddForce(this.transform.up*12000);
				body.AddForce( BikeDirection*2000);
			}
			yield return new WaitForSecondsRealtime(0.01f);
		
		}
		Time.timeScale = 1;
	}

	/// <summary>
	/// While pressed, offset is half the mouse drag from initXpos; after release it halves on each
	/// call. It is clamped to [-1, 1], multiplied by 10 and clamped again, so any drag of 0.2 px or
	/// more gives full lean.
	/// </summary>
	void JoyStickFunction(){
		if (JoyStickTest.joystickActivated) {
			
			
			
			if (onPress) {
				
				xDeff = Input.mousePosition.x - initXpos;
				offset = xDeff * 0.5f;
			}else{
				offset = offset * 0.5f;
			}
			
			
			
			
			offset = Mathf.Clamp (offset, -1f, 1f);
			
			
			
			_horizontal = offset * 10;
			
			if (_horizontal < -1) {
				
				_horizontal = -1;
				
				
				
			} else if (_horizontal > 1) {
				
				_horizontal = 1;
				
			}
			
			// The knob moves by offset on each call and its x is held between -7 and -5; after
			// release it eases toward -6 at 10 × deltaTime per call.
			LeanJoyStick.transform.position = new Vector3(offset  + LeanJoyStick.transform.position.x , LeanJoyStick.transform.position.y , LeanJoyStick.transform.position.z );
			
			
			
			objPos = LeanJoyStick.transform.position;
			
			objPos.x = Mathf.Clamp(LeanJoyStick.transform.position.x, maxRight, maxLeft);
			
			LeanJoyStick.transform.position = objPos;
			
			if (!onPress) {
				
				if (LeanJoyStick.transform.position.x >= maxRight || LeanJoyStick.transform.position.x <= maxLeft  )
					
				{
					
					
					
					LeanJoyStick.transform.position = Vector3.Lerp (LeanJoyStick.transform.position, new Vector3 (-6, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z), 10.0f * Time.deltaTime);
					
				}
				
			}   
			
			
		}
		
		
	}
	/// <summary>
	/// Overrides the push strength for delay seconds until ResetForce puts back 1300; each call
	/// schedules its own reset.
	/// </summary>
	public void AddExtraForce(int totalforce ,float delay)
	{
		movingforce = totalforce;
		Invoke ("ResetForce", delay);
	}
	
	void ResetForce()
	{
		movingforce = 1300;
	}
	public SkinnedMeshRenderer  anim_helmet, ragdoll_helmet, anim_jacket, ragdoll_jacket, anim_pant, ragdoll_pant;
	
	/// <summary>
	/// Each setter gives the animated and the ragdoll mesh the same texture, so the rider looks the
	/// same before and after a crash.
	/// </summary>
	public

	void SetHelmetTexture(Texture txtr){
		anim_helmet.material.mainTexture = txtr;
		ragdoll_helmet.material.mainTexture = txtr;
	}	
	
	public

	void SetCharJacketTexture(Texture txtr){
		anim_jacket.material.mainTexture = txtr;
		ragdoll_jacket.material.mainTexture = txtr;
	}	
	
	public

	void SetCharPantTexture(Texture txtr){
		anim_pant.material.mainTexture = txtr;
		ragdoll_pant.material.mainTexture = txtr;
	}
}
