using UnityEngine;

public class Camfollow : MonoBehaviour
{
	public float distance = 1.0f;
	public float height = 2.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public Transform player;
	public Transform playerhead;
	public GameObject wantedBike;
	public static Camfollow mee;
	public float angle = 20;
	private float Offsetvalue = 0.05f;
	private float Fardistance = 0;
	private float Normaldistance =0;
	public static bool Islongview;
	bool IsIntro = false;
	public float xvalue;
	public float Camspeed;
	void Awake ()
	{
		mee = this;	
		IsIntro = true;
		// The intro follow speed applies for two seconds after Awake, until Setcamnow clears
		// IsIntro.
		Invoke ("Setcamnow", 2);
	}
	void Start ()
	{
		if (RBike.obj) {
			player = RBike.obj.transform;	
			Islongview = false;
		} 

	}

	void Setcamnow ()
	{
		IsIntro = false;

	}

	void FixedUpdate ()
	{
		Cam ();
	}

	void LateUpdate (){
		
		if (Input.GetKeyDown (KeyCode.L)) {
			Islongview = !Islongview;
		}
		// Zoom eases 0.05 per frame, clamped to height 3–6 and distance 6–15, so the distance
		// takes about 180 frames to go from 6 to 15.
		if (Islongview) {
			height += Offsetvalue;
			distance += Offsetvalue;
			height = Mathf.Clamp (height, 3, 6);
			distance = Mathf.Clamp (distance, 6, 15);
		}
		else{
			height -= Offsetvalue;
			distance -= Offsetvalue;
			height = Mathf.Clamp (height, 3, 6);
			distance = Mathf.Clamp (distance, 6, 15);

		}
	}

	void Cam ()
	{
		if (!player)
			return;

		//Calculate the wanted position 
		float wantedAngle = player.eulerAngles.y + (angle);

		//Calculate the wanted height 
		float wantedHeight = player.position.y + (height);


		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		//Damp angle from current y-angle towars the wanted angle 
		currentAngle = Mathf.LerpAngle (currentAngle, wantedAngle, rotationDamping * Time.deltaTime);  

		//Damp the height towards the wanted
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);  

		//Convet the angle into a rotation 
		Quaternion currentRotation = Quaternion.Euler (0f, currentAngle, 0f);
		//Set the pos = to the players position 
		Vector3 pos = player.position;

		if (!IsIntro) {
			Camspeed = player.GetComponent<Rigidbody2D> ().velocity.magnitude;
		} else {
			// Any savepoint other than Vector3.one gives intro speed 25, otherwise 2.
			if (GameController.savepoint != Vector3.one) {
				Camspeed = 25;

			} else {
				Camspeed = 2;

			}
		}


		//Substract the rotation times distance 
		pos -= currentRotation * Vector3.forward * distance;
		//Make sure the height is set to the height
		pos.y = currentHeight;
		// This uses the offset set on the previous call; it is updated below.
		pos.x += xvalue;
		//till clamp value
		if (Camspeed < 5) {
			Camspeed = 5;
			xvalue = 0;
		} else {
			xvalue = 0.5f;
		}
		//Set the cameras position to our position 
		transform.position = Vector3.Lerp (transform.position, pos, Camspeed * Time.deltaTime);  

		//look at the player
		transform.LookAt (player);
	}
}
