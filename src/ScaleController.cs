/*
 * Scales a rectangle laid out for an 800×480 screen to the current screen size, per axis.
 */
using UnityEngine;

public class ScaleController {

	public static Rect scaledRect(float x, float y, float width, float height) {
		// For example, on a 1600×960 screen, x = 100 becomes 200.
		float widthRatio = Screen.width / 800f;
		float heightRatio = Screen.height / 480f;
		return new Rect(x * widthRatio, y * heightRatio, width * widthRatio, height * heightRatio);
	}
}
