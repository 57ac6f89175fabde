// Stand-in for the Google Play Games plug-in (not the service): there is no account here, so
// sign-in stays signed out; each achievement unlock is recorded.
public static class GPGSUnityPlugin
{
	public static bool IsSignedIn() { return false; }

	public static void BeginUserInitiatedSignIn() { StandIns.Record("GPGSUnityPlugin.BeginUserInitiatedSignIn: signed out"); }

	public static void UnlockAchievement(string id) { StandIns.Record("GPGSUnityPlugin.UnlockAchievement " + id); }
}
