// Stand-in for the Prime31 Facebook plugin for Android (FacebookAndroid, FacebookManager,
// FacebookSessionDefaultAudience, Prime31.Facebook, Prime31.HTTPVerb). It is signed out: there
// is never a session, a login or reauthorization fails at once through the manager's events, and
// a graph request posts nothing and completes with an error.
using System;
using System.Collections.Generic;

/// <summary>Who sees what the app publishes; the game only casts numbers to it.</summary>
public enum FacebookSessionDefaultAudience
{
}

public static class FacebookAndroid
{
	internal const string SignedOut = "Facebook is not available: signed out";

	public static void init(bool printDebug) { }

	public static bool isSessionValid() { return false; }

	/// <summary>A list of permission names; empty with no session.</summary>
	public static object getSessionPermissions() { return new List<object>(); }

	public static void loginWithReadPermissions(string[] permissions)
	{
		FacebookManager.onLoginFailed(SignedOut);
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience)
	{
		FacebookManager.onReauthorizationFailed(SignedOut);
	}
}

/// <summary>The plugin's session events.</summary>
public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> reauthorizationFailedEvent;

	internal static void onLoginFailed(string error)
	{
		if (loginFailedEvent != null)
			loginFailedEvent(error);
	}

	internal static void onReauthorizationFailed(string error)
	{
		if (reauthorizationFailedEvent != null)
			reauthorizationFailedEvent(error);
	}
}

namespace Prime31
{
	/// <summary>Numbered as the plugin numbers it (GET, POST, ...); the game casts numbers to it.</summary>
	public enum HTTPVerb
	{
		POST = 1
	}

	/// <summary>Graph API requests.</summary>
	public sealed class Facebook
	{
		public static Facebook instance { get; } = new Facebook();

		public void graphRequest(string graphPath, HTTPVerb httpMethod, Action<string, object> completionHandler)
		{
			graphRequest(graphPath, httpMethod, null, completionHandler);
		}

		/// <summary>Posts nothing: the handler, if any, gets the signed-out error and no result.</summary>
		public void graphRequest(string graphPath, HTTPVerb httpMethod, Dictionary<string, object> parameters, Action<string, object> completionHandler)
		{
			if (completionHandler != null)
				completionHandler(FacebookAndroid.SignedOut, null);
		}
	}
}
