// Stand-in for the phone's share sheet and rate dialog (the Android native plug-in): each prints
// what the phone would show.
using UnityEngine;

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, string subject) =>
        Engine.Print("share sheet \"" + caption + "\": " + message + (subject.Length > 0 ? " (" + subject + ")" : ""));
}

public class AndroidRateUsPopUp
{
    public static AndroidRateUsPopUp Create(string title, string message, string url)
    {
        Engine.Print("rate dialog \"" + title + "\": " + message + " [Rate: " + url + "] [Later]");
        return new AndroidRateUsPopUp();
    }
}
