/*
 * Turns hits on a bike part into crash handling. Opponent contacts only freeze the opponent
 * through RBikeOpponent; other solid hits and the water trigger crash the player's bike via
 * RBike.obj and, in single player, convert the obstacle's grandparent CollisionConverter, point
 * the camera at the rider's head and play a short slow motion.
 */
using UnityEngine;


public class RCollisionTester : MonoBehaviour
{

	private bool collided;
	
	void Start()
	{

		collided = false;
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if(col.transform.tag == "Fan")
			return;
		
		// if opponent
		if(collided || col.transform.tag == "Opponent" || transform.tag == "Opponent")
		{
			RBikeOpponent.Instance.ConvertAnim_arj();
			Debug.LogError("Reset Oppenent....");
			return;
		}
		
		
		
		RBike.obj.ConvertAnimToPhyChar();
		
		RBike.obj.ConvertBodyTo3D();
		
		if (Menu_BikeMaster.IsMultiPlayer)
			return;
		
		
		if(col.transform.parent != null && col.transform.parent.parent)
		{
			CollisionConverter cv = col.transform.parent.parent.GetComponent<CollisionConverter>();
			if(cv != null)
			{	
				cv.ConvertCollisionTo3D();
			}
		}
		SmoothFollowCs.mee.player = SmoothFollowCs.mee.playerhead;
		makeslow();
		
		
	}
	
	void makefast()
	{
		Debug.Log("normal");
		Time.timeScale = 1;
		Invoke("camoff",2f);
	}
	
	void camoff()
	{
		RBike.obj.holded = 2;
	}
			
	void makeslow()
	{
		// Invoke counts scaled time, so 0.2 seconds at scale 0.3 lasts about 0.67 real seconds
		// before makefast restores speed and, two seconds later, sets holded to 2.
		Time.timeScale =0.3f;
		Invoke("makefast",0.2f);
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// if bike
		if(col.transform.tag == "Opponent" || transform.tag == "Opponent" || col.transform.name == "OpponentBike" || col.gameObject.layer == 22 || col.transform.tag =="Fan")
			return;
		
		if(col.transform.name == "waterTrigger")
		{
			RBike.obj.ConvertAnimToPhyChar();
			RBike.obj.ConvertBodyTo3D();
		}

		
	}
	
	
	void OnTriggerStay2D(Collider2D col)
	{
		// While holded is 1, each overlapping obstacle whose grandparent has a CollisionConverter
		// is converted on every physics step.
		if(RBike.obj.holded == 1)
		{
			if(col.transform.parent == null) return;

			if(col.transform.parent.parent == null) return;
			
			CollisionConverter cv = col.transform.parent.parent.GetComponent<CollisionConverter>();
			if(cv == null) return;
			
			cv.ConvertCollisionTo3D();
		}
		
	}
	
	void Update()
	{
	}
}
