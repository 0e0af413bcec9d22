/*
 * Once at start, the object's x position is remapped through UIResolutionSet, and its scale is
 * optionally remapped on x only or on x and y.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour
{
	public bool ShouldScale = false;
	public bool scalexy = false;

	// Use this for initialization
	void Awake ()
	{
		
	}
	
	void Start ()
	{
		transform.position = new Vector3 (UIResolutionSet.newPosX (transform.position.x), transform.position.y, transform.position.z);
		// ShouldScale takes precedence, so when both flags are set only x is rescaled and scalexy
		// is ignored.
		if (ShouldScale) {
			Vector3 newScale = new Vector3 (UIResolutionSet.newScaleValue (transform.localScale.x), transform.localScale.y, transform.localScale.z);
			transform.localScale = newScale;		
		} else if (scalexy) {
			Vector3 newScale = new Vector3 (UIResolutionSet.newScaleValue (transform.localScale.x), UIResolutionSet.newScaleValue (transform.localScale.y), transform.localScale.z);
			transform.localScale = newScale;		
		}
	}
	
	void Update ()
	{
		
	}
}
