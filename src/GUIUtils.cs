/*
 * Looks up a named object's GUITexture, applies Menu's scaling, and returns it.
 */
using UnityEngine;

public class GUIUtils {

	public static GUITexture FindAndFit(string buttonName) {
		GUITexture img = GameObject.Find(buttonName).guiTexture;
		Menu.SetToScaleController(img);
		return img;
	}
}
