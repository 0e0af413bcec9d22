using UnityEngine;

public class GUIUtils
{
	// Fits the x position and width of the named object's GUITexture to the screen.
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).GetComponent<GUITexture>();
		Rect r = tex.pixelInset;
		tex.pixelInset = new Rect(UIResolutionSet.newPosX(r.x), r.y, UIResolutionSet.newScaleValue(r.width), r.height);
		return tex;
	}
}
