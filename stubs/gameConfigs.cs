// Stand-in for the ad SDK: there is no ad network here, so runActions only says which page's ad actions ran.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee = new gameConfigs();
	public const int MENU_page = 1, LEVELCOMPLETE_page = 2, LEVELFAIL_page = 3;

	public void runActions(int page) {
		Debug.Log("Ad actions of page " + page + " ran");
	}
}
