// Stand-in for the Play Games achievements controller: logs what it is asked, and is signed in
// after SignIn.
using UnityEngine;

public static class AchievementController
{
    static bool signedIn;

    public static bool IsLoggedIn() => signedIn;

    public static void SignIn()
    {
        signedIn = true;
        Debug.Log("Achievements: signed in");
    }

    public static void DisplayAchievement() => Debug.Log("Achievements: shown");

    public static void UnlockAchievement(string id)
    {
        Debug.Log("Achievements: unlocked " + id);
    }
}
