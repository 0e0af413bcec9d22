/*
 * Drives the opponent's bike: a 2D rigidbody frame with two wheel rigidbodies, steered by
 * _horizontal and _vertical in the range -1 to 1. Those inputs come from PassJoyStickValues or,
 * when Menu_BikeMaster.Is_Ai is set, from the AiControls ramp that startAcceration switches on
 * four seconds after Start. Each FixedUpdate turns the inputs into a rider pose on
 * CharController.obj, drive force along the wheel axis while the back wheel touches ground, and
 * direct spin for leaning, then keeps the fork and rear rod attached to the wheels. Opponent
 * crashes reach ConvertAnim_arj, which freezes the body; in multiplayer it schedules Regenerate,
 * which places the bike above Safepoint_op and restores physics, with isRegenerating shared to
 * stop double respawns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


//Oppenent

public class RBikeOpponent : MonoBehaviour
{	
	/// <summary>
	/// The bike frame's own Rigidbody2D, fetched in Start; every drive force, speed cap and angular
	/// velocity below acts on it.
	/// </summary>
	Rigidbody2D body;
	public Rigidbody2D frontwheel;
	public Rigidbody2D backwheel;
	public Rigidbody2D charbody;
	public WheelJoint2D backwheeljoint;
	public WheelJoint2D frontwheeljoint;
	public GameObject FSuspension;
	public GameObject BWheelRod;
	/// <summary>
	/// Its local position becomes the body's center of mass in Start, so moving this object shifts
	/// the bike's balance point.
	/// </summary>
	public Transform COM;
	
	// direction variables
	public float _horizontal;
	public float _vertical;
	/// <summary>
	/// Unit vector from back wheel to front wheel, recomputed each FixedUpdate; drive, boost and
	/// reset pushes all act along it.
	/// </summary>
	Vector2 BikeDirection;
	RaycastHit hit;
	float angvel;
	
	// objects
	
	public GameObject AnChar; // Animated character
	public GameObject PhChar; // physics character
	public GameObject bike3d_col; // 3d collider for the bike
	GameObject fullset;
	
	/// <summary>
	/// Drive force used while the back wheel is grounded and the rider is not leaning forward;
	/// AddExtraForce raises it for a while and ResetForce puts back 1500.
	/// </summary>
	int movingforce = 1500;
	/// <summary>
	/// Local radius of the front wheel's CircleCollider2D, used to place and size both ground rays.
	/// </summary>
	float wheelradius;
	public int holded;
	
	// joystick cntrl 
	public bool IsMobile;
	public GameObject LeanJoyStick;
	
	// extra game objects
	RaycastHit2D rayHit_front ;
	RaycastHit2D rayHit_back ;
	
	// regnerator stuff.. ======================================== //
	
	public Vector3 Safepoint_op = Vector3.zero;
	
	public GameObject Hipp,rightLeg,leftleg,righthand,lefthand,BikeParent;
	public static Vector3 PositionUpdated;
	public Renderer oppPic;
	
	#region Singleton class: RBikeOpponent
	static RBikeOpponent _instance;
	/// <summary>
	/// Lazy singleton: the first read searches the scene with FindObjectOfType and caches the
	/// result; while none exists it returns null and searches again on the next read.
	/// </summary>
	public static RBikeOpponent Instance
	{
		get 
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType<RBikeOpponent>();
			}
			return _instance;
		}
	}
	#endregion

	void Awake()
	{
		PositionUpdated = transform.position;
		oppPic.gameObject.SetActive(false);
	}

	
	void Start () 
	{
		LeanJoyStick = GameObject.Find("LeanJoyStick");
		body = GetComponent<Rigidbody2D>();
		body.centerOfMass = new Vector2(COM.localPosition.x,COM.localPosition.y);
		// Switching the physics character off and on again runs its components' OnDisable and
		// OnEnable before play starts.
		PhChar.SetActive(false);
		PhChar.SetActive(true);
		wheelradius = frontwheel.transform.GetComponent<CircleCollider2D>().radius;
		holded = 0;
	
        // if checkpoint has already reched load it
        if(GameController.savepoint != Vector3.one)
        {
         	// A savepoint equal to Vector3.one means no checkpoint; otherwise the parent is moved,
         	// so wheels and rider come along with the frame.
         	transform.parent.position = GameController.savepoint;
        }
		
		IsMobile = true;
        // add to manager
        if(SoundManager.obj)
        {
            SoundManager.obj.stopBikeSound();
            SoundManager.obj.playBikeSound(1, 0, true);
        }
		
		// Invoke counts scaled time, so slow motion delays the start of the AI throttle.
		Invoke("startAcceration",4f);
			
	}
	/// <summary>
	/// Respawns at Safepoint_op after 0.1 seconds. Unlike the Vector3 overload it does not check
	/// isRegenerating, which lets the call scheduled by ConvertAnim_arj run even though that method
	/// already set the flag.
	/// </summary>
	public void Regenerate()
	{
		Debug.Log(isRegenerating + "regenrate.........!" + Safepoint_op);
		isRegenerating = true;
		StartCoroutine(Regenerate(Safepoint_op,0.1f));
	}
	
	/// <summary>
	/// A call while a respawn is pending is ignored; otherwise the respawn runs after one second.
	/// </summary>
	public void Regenerate(Vector3 SafePoint)
	{
		if(isRegenerating) return;
		
		
		isRegenerating = true;
		
		StartCoroutine(Regenerate(SafePoint, 1f));
	}
	
	/// <summary>
	/// Lifts the bike 2 units above the point (a point at y 5 gives y 7) so it doesn't spawn inside
	/// the ground, zeroes rotation, clears the flag, makes the body dynamic and clears all four AI
	/// flags; resetControls_rot then sets x speed to 10. No AI flag is set again here.
	/// </summary>
	public IEnumerator Regenerate(Vector3 SafePoint, float waitTime)
	{
			
		yield return new WaitForSeconds(waitTime);
		
		// pos of safepoint
		Vector3 pos = SafePoint;
		pos.y += 2f;
		transform.position = pos;
		
		// vel and rot
		transform.rotation = Quaternion.Euler(Vector3.zero);
		
		isRegenerating = false;
		// Forces move the bike again after the crash froze it.
		body.isKinematic = false;
		
		Ai_control_front = false;
		Ai_control_back = false;
		Ai_control_rightlean = false;
		Ai_control_leftlean = false;
		resetControls_rot(true, false, true);
	}

	
	/// <summary>
	/// Hands the bike's motion to the ragdoll: a bike velocity of (4, 1) gives the hips (12, 1, 0).
	/// Each limb holding a HingeJoint is then deactivated, since the joint's gameObject is the limb
	/// itself.
	/// </summary>
	void RemoveJoints()
	{
		// remove joints of char
		PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().velocity = new Vector3(body.velocity.x*3,body.velocity.y,0);
		rightLeg.GetComponent<HingeJoint>().gameObject.SetActive(false);
		leftleg.GetComponent<HingeJoint>().gameObject.SetActive(false);
		righthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
		lefthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
	}
	
	public void ClearBikeSet()
	{
		// destroy all gameobjects .....
		Destroy(fullset);
		Destroy(bike3d_col);
		Destroy(PhChar);
		Destroy(AnChar);
	}
	
	/// <summary>
	/// Single-player crash: freezes the 2D body and both wheels, lets the 3D collider's Rigidbody
	/// fall under 3D physics, schedules NotifyLevelFail and plays the crash sound. In multiplayer
	/// it does nothing.
	/// </summary>
	public void ConvertBodyTo3D()
	{
		if (Menu_BikeMaster.IsMultiPlayer)
			return;
			
		body.isKinematic = true;
		body.velocity = new Vector2(0,0);
		bike3d_col.GetComponent<Rigidbody>().isKinematic = false;
		frontwheel.isKinematic = backwheel.isKinematic = true;
		
		// notify level fail in game controller
		if(Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS")
		{
			Debug.Log("notify lfail to GameCOntroller");
			// Normal levels wait 2 seconds so the crash can play out; editor and user levels
			// report after 0.5 seconds.
			Invoke("NotifyLevelFail", 2f);
		}
		else
		{
			Invoke("NotifyLevelFail", 0.5f);
		}
			
			
		// play sound
		if(SoundManager.obj && !GameController.isLevelCompleted)
		{
			SoundManager.obj.PlaySource2Clip(1, 0);
		}
	}
	
	/// <summary>
	/// Uses the same scene-name test as ConvertBodyTo3D to pick which controller is told.
	/// </summary>
	private void NotifyLevelFail()
	{
		Debug.Log("Notifying level fail.. in Rbike " + Application.loadedLevelName);
		if(Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS")
		{
			GameController.NotifyLevelFail();
		}
		else
		{
			LevelEditorController.NotifyLevelFail();
		}
		
	}
	/// <summary>
	/// Values are stored as given; when AI is on, AiControls later adds to them.
	/// </summary>
	public void PassJoyStickValues(float _horiz, float _vert)
	{
		_horizontal = _horiz;
		_vertical = _vert;
	}
	
	
	void Update () 
	{
	}
	//regenerator
	public void ConvertAnim_arj()
	{
		Debug.Log(" aa : " + Instance.gameObject);
		// All input is zeroed and the body made kinematic so it freezes in place. Only in
		// multiplayer is a respawn scheduled, and the flag check stops repeated hits from
		// scheduling it twice.
		Ai_control_front = Ai_control_back = Ai_control_leftlean = Ai_control_rightlean = false;
		_vertical = _horizontal = 0 ;
		
		GetComponent<Rigidbody2D>().isKinematic = true;
		if (Menu_BikeMaster.IsMultiPlayer)
		{
			if(!isRegenerating)
			{	
				
				isRegenerating = true;
				// Invoke finds the method by name and calls the parameterless Regenerate after 0.2
				// seconds of scaled time.
				Invoke("Regenerate",0.2f);
			}
				
			return;
		}
	}

	public void startAcceration()
	{
		Ai_control_front = true;
	}

	public void resetControls()
	{
		body.velocity = new Vector2(0.1f, body.velocity.y);
		
	}
	/// <summary>
	/// _rot zeroes the body's rotation, _force gives one push of 2000 along BikeDirection, and
	/// remove_force sets x speed to 10. Isbooster takes _force's value, so a call with false also
	/// lifts the SetBoosterForce guard.
	/// </summary>
	public void resetControls_rot(bool _rot, bool _force, bool remove_force)
	{
		Isbooster = _force;
		if(_rot)
		{
			body.transform.eulerAngles = Vector2.zero;
		}
		if(_force)
		{
			body.AddForce(BikeDirection*2000);
		}
		if(remove_force)
		{
			body.velocity = new Vector3(10,body.velocity.y,0);
		}
		
	}
	/// <summary>
	/// Ramps inputs by 0.1 per fixed step, clamped to -1..1: from 0 with only the front flag set,
	/// _vertical reaches 1 after about ten steps. Opposite flags cancel; with no flag the values
	/// stay as they are.
	/// </summary>
	void AiControls()
	{
		if(Ai_control_front)
		{
			_vertical += 0.1f;
			if (_vertical > 1f)
				_vertical = 1f;
		}
		
		if(Ai_control_back)
		{
			_vertical -= 0.1f;
			if (_vertical < -1f)
				_vertical = -1f;
		}
		
		if(Ai_control_leftlean)
		{
			_horizontal -= 0.1f;
			if (_horizontal < -1f)
				_horizontal = -1f;
		}
		
		if(Ai_control_rightlean)
		{
			_horizontal += 0.1f;
			if (_horizontal > 1f)
				_horizontal = 1f;
		}
	}
	
	public float BoostSpeed = 1500;
	// Advance Physics... to be proper
	void FixedUpdate ()
	{

		
		if (Menu_BikeMaster.Is_Ai)
		{
			AiControls();
		}
		
		// check for charcter character cntrls
		if(_horizontal > 0)
		{
			CharController.obj.LeanForward();
			
		}
		else if(_horizontal < 0)
		{
			CharController.obj.LeanBackWard();
			
		}
		else
		{
			// With no lean input the pose follows tilt. localEulerAngles.z lies in 0..360, so 30
			// gives RidePose, 60 LeanForward, 300 LeanBackWard and 357 RidePose, while 5 or
			// exactly 45 fall to LeanNormal.
			if (body.transform.localEulerAngles.z > 45 && body.transform.localEulerAngles.z < 90)
			{
				CharController.obj.LeanForward();
			}
			else if (body.transform.localEulerAngles.z > 270 && body.transform.localEulerAngles.z < 315)
			{
				CharController.obj.LeanBackWard();
			}
			 // normal case
			else if (body.transform.localEulerAngles.z > 10 && body.transform.localEulerAngles.z < 45)
			{
				CharController.obj.RidePose();
			}
			else if ((body.transform.localEulerAngles.z <= 360 && body.transform.localEulerAngles.z > 355))
			{
				CharController.obj.RidePose();
			}
			else
			{
				CharController.obj.LeanNormal();
			}
		}
			
	
		// align body center
		if( _vertical > 0 &&  _horizontal == 0 )
		{
			CharController.obj.RidePose();
			// Throttle without lean: hips get (-200, 400, 0) each fixed step.
			hipForce = 200;
				Hipp.GetComponent<Rigidbody>().AddForce(-1*hipForce, 400, 0);
				
		}
		else if ((_vertical == 0))
		{
			// Zero throttle gives a small hip push and turns off the camera's long views; braking,
			// or x speed at or below 2, turns them off too.
			Hipp.GetComponent<Rigidbody>().AddForce(10, 50, 0);	
			runOnce = true;
			SmoothFollowCs.mee.Islongview3 = false;
			SmoothFollowCs.mee.Islongview2 = false;
			SmoothFollowCs.mee.Islongview = false;
		}
		else if (_vertical <= 0)
		{
			SmoothFollowCs.mee.Islongview3 = false;
			SmoothFollowCs.mee.Islongview2 = false;
			SmoothFollowCs.mee.Islongview = false;
		}
		
		if (body.velocity.x <= 2)
		{
			SmoothFollowCs.mee.Islongview3 = false;
			SmoothFollowCs.mee.Islongview2 = false;
			SmoothFollowCs.mee.Islongview = false;
		}
		// raycasting for wheels...
		Vector2 frontWPos = (Vector2)frontwheel.transform.position - ((Vector2)transform.up * (wheelradius+0.01f));
		Vector2 backWPos = (Vector2)backwheel.transform.position - ((Vector2)transform.up * (wheelradius+0.01f));
		
		
		rayHit_front = Physics2D.Raycast(frontWPos,-transform.up,wheelradius+0.01f);
		rayHit_back = Physics2D.Raycast(backWPos,-transform.up,wheelradius+0.01f);
			
		BikeDirection = frontwheel.position - backwheel.position;
		BikeDirection.Normalize();
		
		// Lean maps to 80 degrees per second of spin with the sign flipped: _horizontal 1 gives
		// -80, -1 gives 80.
		angvel = -_horizontal *80;
		
		
		// Drives with movingforce only when the back wheel is grounded and _horizontal is at or
		// below 0.
		if (rayHit_back.collider != null && angvel >=0)
		{
		ApplyTorqueBike(movingforce);
		}
				
		// Leaning back sets the spin directly. Leaning forward sets it only when the front wheel
		// is off ground or x speed is at most 0.2; with the back wheel grounded it also drives
		// with a fixed 1500 and spins the front wheel by -500 times throttle.
		if (angvel != 0)
		{
			if (angvel >0)
				body.angularVelocity = angvel;
			
			else 
			{
				if (rayHit_front.collider == null)
				{
					body.angularVelocity = angvel;	
				}
				if(rayHit_back.collider != null)
				{
					ApplyTorqueBike(1500);
					if(body.velocity.x <= 0.2)
						body.angularVelocity = angvel;
						
					
					frontwheel.AddTorque(-500 * _vertical);
					
				}
				else if (rayHit_back.collider == null)
				{					
					if(body.velocity.x <= 0.2)
						body.angularVelocity = angvel;	
				}
													
			}	
		}	
		
		// back wheel in the air
		if(rayHit_back.collider == null )
		{			
			// An airborne back wheel gets throttle as spin alone, -100 torque per unit of
			// _vertical.
			backwheel.AddTorque(-100 * _vertical);	
		}
		
		
		// attach front fork to the front wheel center
		FSuspension.transform.position = (frontwheel.transform.position);
		
		// attach back rod
		Vector3 rodDir = backwheel.transform.position - BWheelRod.transform.position;
		// Turns the rear rod toward the back wheel: atan2 of an offset of (1, 1) gives 45 degrees;
		// x and y rotation are kept.
		Vector3 rodAngles = BWheelRod.transform.eulerAngles;
		float rodAngle = Mathf.Atan2(rodDir.y,rodDir.x);
		rodAngles.z = rodAngle * Mathf.Rad2Deg;
		BWheelRod.transform.eulerAngles = rodAngles;
		
		if(Speed_txt != null)
		{
			Speed_txt.text = "Speed : " + body.velocity.x + " : " + _horizontal ;
		}
		

		// Hard cap on forward speed; the Vector3 loses z when stored as a 2D velocity.
		if(body.velocity.x >=17)
			body.velocity = new Vector3(17,body.velocity.y,0);
	}
	
	private void removeForce()
	{
		forceAdding =0;
	}

	public void SetBoosterForce()
	{
		
		if(!Isbooster)
		{		
			StartCoroutine(AddBForce());
		}
	}
	/// <summary>
	/// Adds _vertical times force along BikeDirection: _vertical 0.5, force 1500 and a level bike
	/// give 750 along x. Nothing is added while x speed is above 18 or below -15; negative throttle
	/// pushes backward.
	/// </summary>
	public void ApplyTorqueBike(int force)
	{
		if(body.velocity.x>18 || body.velocity.x < (-15))
		{
			return;
		}
		body.AddForce(_vertical* BikeDirection *force);
	}
	
	/// <summary>
	/// 200 steps, each pushing BoostSpeed along BikeDirection only while the back wheel is
	/// grounded. A 0.01-second wait still resumes no sooner than the next frame, so the boost spans
	/// at least 200 frames.
	/// </summary>
	IEnumerator AddBForce()
	{
			Isbooster = true;
			int i =0;
			while(i<200)
			{
				if(rayHit_back.collider != null)
				{
						body.AddForce(BikeDirection*BoostSpeed);
				}
				yield return new WaitForSeconds(0.01f);
				i++;
			}	
			
			Isbooster = false;
	}
	
	/// <summary>
	/// WaitForSecondsRealtime is needed because scaled waits never end at timeScale 0. FixedUpdate
	/// does not run then, so rayHit_back keeps its last value throughout.
	/// </summary>
	public IEnumerator Addangularforce()
	{
			Time.timeScale = 0;
			int i =0;
			while(i<100)
			{
				if(rayHit_back.collider != null)
				{
					// yawing up
					body.AddForce(transform.up*12000);		
					// pushing forward	
					body.AddForce(BikeDirection*2000);
				}
				yield return new WaitForSecondsRealtime(0.01f);
				i++;
			}	
			Time.timeScale = 1;
	}
	
	
	/// <summary>
	/// While pressed, offset is half the pointer's x travel from initXpos; when released it halves
	/// on each call toward 0. _horizontal is offset times 10, clamped to -1..1, so travel 0.1 gives
	/// 0.5 and travel 0.2 or more gives full lean.
	/// </summary>
	void JoyStickFunction() {
		if (JoyStickTest.joystickActivated) {
			if (this.onPress) {
				this.xDeff = Input.mousePosition.x - this.initXpos;
				this.offset = this.xDeff * 0.5f;
			} else {
				this.offset *= 0.5f;
			}
			this.offset = Mathf.Clamp(this.offset, -1f, 1f);
			this._horizontal = this.offset * 10;
				if(_horizontal < -1)
					_horizontal = -1;
				else if(_horizontal > 1)
					_horizontal = 1;
			this.LeanJoyStick.transform.position = new Vector3(this.offset + this.LeanJoyStick.transform.position.x, this.LeanJoyStick.transform.position.y, this.LeanJoyStick.transform.position.z);
			this.objPos = this.LeanJoyStick.transform.position;
			// Mathf.Clamp takes maxRight (-7) as minimum and maxLeft (-5) as maximum. Every
			// clamped x then passes the first test below, so a released knob always eases toward x
			// -6.
			this.objPos.x = Mathf.Clamp(this.LeanJoyStick.transform.position.x, this.maxRight, this.maxLeft);
			this.LeanJoyStick.transform.position = this.objPos;
			if (!this.onPress) {
				if (this.LeanJoyStick.transform.position.x >= this.maxRight || this.LeanJoyStick.transform.position.x <= this.maxLeft) {
					this.LeanJoyStick.transform.position = Vector3.Lerp(this.LeanJoyStick.transform.position, new Vector3(-6f, this.LeanJoyStick.transform.position.y, this.LeanJoyStick.transform.position.z), 10f * Time.deltaTime);
				}
			}
		}
	}
	
	 /// <summary>
	 /// Earlier Invoke calls are not cancelled, so a second raise made before the first ends is cut
	 /// short when the first timer runs ResetForce.
	 /// </summary>
	 public void AddExtraForce(int totalforce, float delay)
    {
        movingforce = totalforce;
        Invoke("ResetForce", delay);
    }

    void ResetForce()
    {
        movingforce = 1500;
    }
	
	// ref : Rclothes,SpinAndChange,Backgkrounds ,
	public void SetHelmetTexture(Texture txtr)
	{
		// Reading .material gives each renderer its own material instance, so only these two
		// renderers change.
		anim_helmet.material.mainTexture = txtr;
		ragdoll_helmet.material.mainTexture = txtr;
	}
	
	public void SetCharJacketTexture(Texture txtr)
	{
		anim_jacket.material.mainTexture = txtr;
		ragdoll_jacket.material.mainTexture = txtr;
	}
	
	public void SetCharPantTexture(Texture txtr)
	{
		anim_pant.material.mainTexture = txtr;
		ragdoll_pant.material.mainTexture = txtr;
	}

	public SkinnedMeshRenderer anim_helmet;
	public SkinnedMeshRenderer ragdoll_helmet;
	
	public SkinnedMeshRenderer anim_jacket;
	public SkinnedMeshRenderer ragdoll_jacket;
	
	public SkinnedMeshRenderer anim_pant;
	public SkinnedMeshRenderer ragdoll_pant;
	
	
	// ============
	
	private float maxRight = -7f;

	private float maxLeft = -5f;

	private Vector3 objPos = Vector3.zero;

	/// <summary>
	/// Set while a respawn is pending; the coroutine clears it.
	/// </summary>
	private bool isRegenerating;

	private bool onPress;
	
    private float initXpos;

    private float xDeff;
	
	private bool runOnce = true;
    private float forceAdding = 200;


    private float offset;
	
	public Text Speed_txt;	
	
	/// <summary>
	/// Read by AiControls each fixed step; startAcceration sets the front flag, and crash and
	/// respawn clear all four.
	/// </summary>
	public bool Ai_control_front,Ai_control_back,Ai_control_leftlean,Ai_control_rightlean;
	private int hipForce;
	/// <summary>
	/// Set while a boost coroutine runs; blocks SetBoosterForce.
	/// </summary>
	private bool Isbooster;

}
