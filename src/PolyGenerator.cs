/*
 * Runs in edit mode as well as play mode. Each frame it steps from start toward end, casts a ray
 * straight down at each step, collects the ground hit points and draws debug lines between
 * consecutive hits.
 */
using UnityEngine;
using System.Collections.Generic; 
[ExecuteInEditMode]
public class PolyGenerator : MonoBehaviour {
	public Transform start;
	public Transform end;
	Ray ray;
	RaycastHit info;
	public float precesion=0.5f;
	List<Vector3> points=new List<Vector3>();
	Vector3 dir;
	// Use this for initialization
	void Start () {
		dir = end.position - start.position;
	}
	void GeneratePoints()
	{
		points.Clear ();
		Vector3 pos = start.position;
		Vector3 dir = (end.position - start.position);
		dir.Normalize ();
		// 150 steps of 0.5 units sample 75 units along the normalised start-to-end direction; a
		// step with nothing below adds no point, so consecutive points can be far apart.
		for (int i = 0; i < 150; i++) {
			Ray ray = new Ray(pos,-Vector3.up);
			if(Physics.Raycast(ray,out info))
			{
				points.Add(info.point);
			}
			pos +=dir * 0.5f;
		}
		for (int i = 0; i < points.Count; i++) {
			if(i<points.Count-1)
			Debug.DrawLine(points[i],points[i+1]);
		}
	}
	// Update is called once per frame
	void Update () {
			GeneratePoints ();
	}
}
