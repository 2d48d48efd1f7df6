// Stand-in for the promotion and share SDK: it only says what was asked for.
using UnityEngine;

public class GameConfigs2015 {

	public static void moreGames() {
		Debug.Log("More games page asked for");
	}

	public static void shareNew() {
		Debug.Log("Share sheet asked for");
	}
}
