/*
 * Animates the panel in each time it is enabled. The first group slides down from 1000 units above
 * its place, the second scales up from zero one after another, and the third fades in from alpha
 * 0. Open and Close toggle the active state that triggers this.
 */
using UnityEngine;
using Parse;
using UnityEngine.UI;



public class Profile_BM : MonoBehaviour {

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;

	public Image profPic;
	public Text totalPlays,Wins,Lost,Name;

	private float slideDistance=1000;
	public  GameObject detailsObj,fbLogBtn;
	// Use this for initialization

	void Start () {
	
	}
	public void checkConnection(){
	}

	void OnEnable () {

		foreach (GameObject go  in objectsType1) {
			iTween.Stop(go);
			iTween.MoveFrom(go,iTween.Hash("y",go.transform.position.y + slideDistance,"time",1.0f,"delay",0.0f));
		}

		
		// Each item starts 0.2 s after the previous one: the first at 0.2 s, the second at 0.4 s,
		// and so on.
		float delay = 0.2f;
		foreach (GameObject go  in objectsType2) {
			iTween.Stop(go);
			iTween.ScaleFrom(go,iTween.Hash("Scale",Vector3.zero,"time",0.3f,"delay",delay));
			delay+=0.2f;
		}


		foreach (GameObject go in objectsType3) {
			iTween.Stop(go);
			iTween.FadeFrom(go,iTween.Hash("a",0,"time",1.0f));
		}

		checkConnection ();
	}
	public void Close(){
		this.gameObject.SetActive (false);
	}

	public void Open(){
		Debug.Log (" open mgg ");
		this.gameObject.SetActive(true);
	}
}
