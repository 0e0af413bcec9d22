/*
 * Breaks apart blastobj's direct children one second after Space is pressed or a Frontwheel-tagged
 * collider enters this trigger. For each child it spawns a blasteffect copy at the child's pose
 * and destroys that copy after a second. It also makes sure the child has a light, interpolated
 * Rigidbody, enables its Collider, and pushes it outward. Each trigger starts its own coroutine,
 * so repeated triggers blast again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enablerigids : MonoBehaviour {
    public Transform blastobj;
    public Transform blasteffect;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            StartCoroutine(waitforblast());
        }
    }
    IEnumerator waitforblast()
    {
       
        yield return new WaitForSeconds(1f);
        foreach (Transform child in blastobj)
        {
          GameObject blasteffects=  (GameObject)Instantiate(blasteffect.gameObject, child.transform.position, child.transform.rotation);
            Destroy(blasteffects, 1.0f);

            // A child keeps the Rigidbody an earlier blast gave it.
            Rigidbody body= child.gameObject.GetComponent<Rigidbody>();
            if (body == null) body = child.gameObject.AddComponent<Rigidbody>();
            body.mass = .1f;
            body.interpolation = RigidbodyInterpolation.Interpolate;
            child.gameObject.GetComponent<Collider>().enabled = true;
            // The explosion has force 50 and radius 1000, centred on the world point (0,0,-1),
            // with upward modifier 10000.
            child.gameObject.GetComponent<Rigidbody>().AddExplosionForce(50, Vector3.back, 1000, 10000);

        }
    }
    void OnTriggerEnter( Collider col)
    {
        if(col.gameObject.tag == "Frontwheel")
        {
            StartCoroutine(waitforblast());
        }
    }
}
