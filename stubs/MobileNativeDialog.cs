// Stand-in for the native dialog plug-in: the player shows the dialog, and its yes / no commands answer it.
using System;
using UnityEngine;

public enum MNDialogResult {YES, NO};

public class MobileNativeDialog {
	internal static MobileNativeDialog open;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message) {
		Debug.Log("Dialog: " + title + " - " + message + " (answer yes or no)");
		open = this;
	}

	internal static void Answer(MNDialogResult result) {
		MobileNativeDialog dialog = open;
		open = null;
		if (dialog == null) {
			Debug.Log("No dialog is open");
		}
		else if (dialog.OnComplete != null) {
			dialog.OnComplete(result);
		}
	}
}
