/*
 * Switches the rider between four Animator states by name. Awake stores the instance in obj and
 * caches the Animator, so the pose methods depend on Awake having run.
 */
using UnityEngine;

public class CharController : MonoBehaviour
{
	public static CharController obj;
	Animator anim;

	void Awake()
	{
		obj = this;
		anim = GetComponent<Animator>();
	}

	public void LeanForward()
	{
		anim.Play("LeanForward");
	}

	public void LeanBackWard()
	{
		anim.Play("LeanBackWard");
	}

	public void RidePose()
	{
		anim.Play("RidePose");
	}

	public void LeanNormal()
	{
		anim.Play("LeanNormal");
	}
}
