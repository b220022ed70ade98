// Stand-in for the Prime31 Twitter plugin for Android (TwitterAndroid, TwitterManager). It is
// signed out: no one is logged in, the login dialog cannot be shown and fails at once through
// the manager's event, and nothing is posted.
using System;
using System.Collections.Generic;

public static class TwitterAndroid
{
	public static void init(string consumerKey, string consumerSecret) { }

	public static bool isLoggedIn() { return false; }

	public static void showLoginDialog()
	{
		TwitterManager.onLoginFailed("Twitter is not available: signed out");
	}

	/// <summary>Posts nothing.</summary>
	public static void postStatusUpdate(string status) { }

	/// <summary>Sends nothing.</summary>
	public static void performRequest(string methodType, string path, Dictionary<string, string> parameters) { }
}

/// <summary>The plugin's login events; each passes the user name or the error.</summary>
public static class TwitterManager
{
	public static event Action<string> loginSucceededEvent;
	public static event Action<string> loginFailedEvent;

	internal static void onLoginFailed(string error)
	{
		if (loginFailedEvent != null)
			loginFailedEvent(error);
	}
}
