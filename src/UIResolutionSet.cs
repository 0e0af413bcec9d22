using UnityEngine;

public class UIResolutionSet
{
	// Values are laid out for 16:9; they scale with the screen's aspect relative to that.
	public static float newPosX(float x)
	{
		return newScaleValue(x);
	}

	public static float newScaleValue(float v)
	{
		return v * ((float)Screen.width / Screen.height) / (16f / 9f);
	}
}
