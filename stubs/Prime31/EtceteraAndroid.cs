// A plain stand-in for the Prime31 Etcetera plug-in's Android alert dialog: it prints the dialog and
// keeps it open until the host presses one of its buttons.
public static class EtceteraAndroid {
	internal static string[] openButtons;

	public static void showAlert(string title, string message, string positiveButton, string negativeButton) {
		System.Console.WriteLine("Alert: " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		openButtons = new string[] { positiveButton, negativeButton };
	}
}

public static class EtceteraAndroidManager {
	public static event System.Action<string> alertButtonClickedEvent;

	// For the host: presses a button of the open dialog, which closes it; false without such a button.
	public static bool pressButton(string label) {
		if (EtceteraAndroid.openButtons == null || System.Array.IndexOf(EtceteraAndroid.openButtons, label) < 0) {
			return false;
		}
		EtceteraAndroid.openButtons = null;
		if (alertButtonClickedEvent != null) {
			alertButtonClickedEvent(label);
		}
		return true;
	}
}
