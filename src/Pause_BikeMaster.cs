/*
 * Pauses the game while this panel is active: enabling it sets Time.timeScale to 0, and Close
 * restores 1, music, sounds and the engine loop. Replay and goHome both close the panel, clear the
 * save point and show the level-fail page.
 */
using UnityEngine;

public class Pause_BikeMaster : MonoBehaviour {
	private float slideDistance = 100;
	void OnEnable(){
		Time.timeScale = 0;
	}
	public void Close(){
		this.gameObject.SetActive (false);
		Time.timeScale = 1;
		if(!SoundManager.ismutemusic)
			SoundManager.obj.EnableMusic ();
		if(!SoundManager.ismutesound)
			SoundManager.obj.EnableSounds ();
		SoundManager.obj.playBikeSound (1,0,true);

	}

	public void Open(){
		this.gameObject.SetActive(true);
		SoundManager.obj.StopBgM ();
		SoundManager.obj.stopBikeSound ();
	}

	public void Replay(){
		Close ();
		// Vector3.one means no save point; RBike.Start repositions the bike only when savepoint
		// differs from it.
		GameController.savepoint = Vector3.one;
		GameController.Instance.ShowLevelFialPage ();
	}

	public void goHome(){
		Close ();
		GameController.savepoint = Vector3.one;
		GameController.Instance.ShowLevelFialPage ();
	}
}
