/*
 * Each frame, moves the camera toward a point behind and above player and turns it to face the
 * player. Until player is set, it does nothing.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public static SmoothFollowCs mee;
	public Transform player;
	public Transform playerhead;
	public bool Islongview;
	public bool Islongview2;
	public bool Islongview3;
	public float distance = 8f;
	public float longDistance = 15f;
	public float height = 3f;
	public float damping = 3f;

	void Awake()
	{
		mee = this;
	}

	void LateUpdate()
	{
		if (!player)
			return;
		// Behind the player (toward -z) and above it, farther back in a long view.
		float back = (Islongview || Islongview2 || Islongview3) ? longDistance : distance;
		Vector3 wanted = player.position + new Vector3(0, height, -back);
		// Covers damping × deltaTime of the remaining distance each frame: 3 × 0.02 = 0.06 at 50
		// frames a second. A factor of 1 or more lands exactly on the target.
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(player);
	}
}
