// Stand-in for the Facebook SDK's FB (a sign-in service, not rebuilt): Init succeeds at once; a login is
// refused (no access token) unless a run has signed an account in with SignIn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		static AccessToken signedIn;

		public static bool IsInitialized { get; private set; }

		public static string AppId { get; set; } = "0";

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
		}

		// Answers on the next frame with the account signed in at that time, if any.
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			List<string> asked = permissions == null ? new List<string>() : new List<string>(permissions);
			Engine.Later(() =>
			{
				AccessToken token = null;
				if (signedIn != null)
				{
					token = new AccessToken(signedIn.TokenString, signedIn.UserId, signedIn.ExpirationTime, asked, signedIn.LastRefresh);
				}
				Debug.Log("FB login: " + (token == null ? "refused" : token.UserId));
				if (callback != null)
				{
					callback(new LoginResult(token));
				}
			});
		}

		public static void LogOut()
		{
			signedIn = null;
		}

		// A run's or test's call: the next logins are accepted for this account.
		public static void SignIn(string userId, string token)
		{
			DateTime now = DateTime.Now;
			signedIn = new AccessToken(token, userId, now.AddDays(60), new List<string>(), now);
		}

		public static class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }
		}

		class LoginResult : ILoginResult
		{
			public LoginResult(AccessToken token)
			{
				AccessToken = token;
			}

			public AccessToken AccessToken { get; private set; }
		}
	}
}
