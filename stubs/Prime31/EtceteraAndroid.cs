// Stand-in for the Prime31 Etcetera plugin's native alert (the phone's dialog): it prints the alert.
using System;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Console.WriteLine("alert: " + title + " | " + message + " | " + positiveButton);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Console.WriteLine("alert: " + title + " | " + message + " | " + positiveButton + " | " + negativeButton);
	}
}
