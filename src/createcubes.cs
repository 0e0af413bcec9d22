/*
 * Runs in edit and play mode. Each left-click casts a ray forward from this transform and spawns
 * the Resources prefab "Point" where it hits, and a miss spawns nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class createcubes : MonoBehaviour {

	Vector3 startpos;
	RaycastHit hit;
	void Awake(){ 
		Debug.Log("Exists.....00");
	}

	// Update is called once per frame
	void Update () 
	{
        if (Input.GetMouseButtonDown(0))
		{
			Debug.Log("Exists.....01");
				if (Physics.Raycast(transform.position,transform.forward, out hit, Mathf.Infinity))
					{

					Instantiate(Resources.Load("Point") as GameObject, hit.point, Quaternion.identity);
						
					}
		}
		}
		
	void create(){
		transform.position = startpos;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
