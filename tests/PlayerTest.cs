/*
 * Resets Menu's static fields and starts the player anew before each test, keeping the first
 * report in output; tests run one at a time because that state is shared.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTest {
	protected string output;

	public PlayerTest() {
		Menu.onlyonce = false;
		Menu.FailValue = 0;
		Menu.levelcomplete = 0;
		Menu.Level_Selected = "";
		Menu.car_selected = 0;
		output = Player.Begin();
	}

	protected string Run(params string[] commands) {
		string result = "";
		foreach (string command in commands) {
			result += Player.Command(command);
		}
		return result;
	}

	protected static string On(string name, string shown) {
		return "  " + name + ": " + shown + "\n";
	}
}
