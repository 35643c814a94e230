// Stand-in for the sign-in side of the native Vinli SDK behind the JaldeVel binding: the sign-in page, sessions, the user cache, the configuration and error constants; no network is used.
using System;
using System.Collections.Generic;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel.Native
{
	[Register("VLConstants")]
	public class Constants : NativeObject
	{
		public const string Domain = "VLErrorDomain";
		public const int UserCancelled = 1, InvalidCredentials = 2, NotSignedIn = 3;
		[Export("errorDomain")] public static string ErrorDomain() => Domain;
		[Export("userCancelledErrorCode")] public static nint UserCancelledErrorCode() => UserCancelled;
		internal static NSError Error(nint code, string text) => new NSError(new NSString(Domain), code) { LocalizedDescription = text };
	}

	[Register("VLConfiguration")]
	public class Configuration : NativeObject
	{
		[Export("defaultConfiguration")] public static NativeObject DefaultConfiguration() => New("VLConfiguration");
		[Export("accessTokenKey")] public static string AccessTokenKey() => "VLAccessToken";
	}

	/// <summary>The sign-in service: an account signs in with an e-mail address and a password; the sessions of the users signed in here.</summary>
	public static class Accounts
	{
		internal static readonly Dictionary<string, NativeObject> Sessions = new Dictionary<string, NativeObject>();

		internal static NativeObject SignIn(string email, string password, out NSError error)
		{
			error = null;
			if (string.IsNullOrWhiteSpace(email) || !email.Contains('@') || string.IsNullOrEmpty(password))
			{
				error = Constants.Error(Constants.InvalidCredentials, "Enter your e-mail address and password.");
				return null;
			}
			var session = NativeObject.New("VLSession");
			session["userId"] = email.Trim().ToLowerInvariant();
			session["accessToken"] = Guid.NewGuid().ToString("N");
			lock (Sessions) Sessions[(string)session["userId"]] = session;
			return session;
		}
	}

	/// <summary>The sign-in page: e-mail, password, Sign In and Cancel. It tells its delegate the session or the error, then closes.</summary>
	[Register("VLLoginViewController")]
	public class LoginController : NativeObject
	{
		UIView view;
		internal UIViewController Screen;
		internal Action<NativeObject, NSError> Finished;

		[Export("initWithConfiguration:")]
		public LoginController InitWithConfiguration(NativeObject configuration) { this["configuration"] = configuration; return this; }

		[Export("view")]
		public UIView View()
		{
			if (view != null) return view;
			view = new UIView();
			var email = new UITextField { Placeholder = "E-mail" };
			var password = new UITextField { Placeholder = "Password", SecureTextEntry = true };
			var signIn = new UIButton();
			signIn.SetTitle("Sign In", UIControlState.Normal);
			signIn.TouchUpInside += (s, e) => Done(Accounts.SignIn(email.Text, password.Text, out var error), error);
			var cancel = new UIButton();
			cancel.SetTitle("Cancel", UIControlState.Normal);
			cancel.TouchUpInside += (s, e) => Cancel();
			view.AddSubview(new UILabel { Text = "Sign in to your account" });
			foreach (var v in new UIView[] { email, password, signIn, cancel }) view.AddSubview(v);
			return view;
		}

		internal void Cancel() => Done(null, Constants.Error(Constants.UserCancelled, "Sign-in was cancelled."));

		void Done(NativeObject session, NSError error)
		{
			var shown = Runtime.TryGetNSObject(Handle) as UIViewController ?? Screen;
			if (this["delegate"] != null)
				Runtime.Send(this["delegate"], session != null ? "vlLoginViewController:didLoginWithSession:" : "vlLoginViewController:didFailToLoginWithError:", this, (object)session ?? error);
			Finished?.Invoke(session, error);
			shown?.DismissViewController(true, null);
		}
	}

	[Register("VLSessionManager")]
	public class SessionManager : NativeObject
	{
		LoginController pending;

		/// <summary>Shows the sign-in page over the app. The completion gets the session or the error; a cancel goes to onCancel when there is one.</summary>
		[Export("loginWithCompletion:onCancel:")]
		public void LoginWithCompletion(IntPtr completion, IntPtr onCancel)
		{
			completion = BlockLiteral.Copy(completion);
			onCancel = BlockLiteral.Copy(onCancel);
			var login = pending = (LoginController)New("VLLoginViewController");
			login.Screen = new UIViewController { Title = "Sign in" };
			login.Screen.View = login.View();
			login.Finished = (session, error) =>
			{
				pending = null;
				if (session == null && error.Code == Constants.UserCancelled && onCancel != IntPtr.Zero) BlockLiteral.Invoke(onCancel);
				else BlockLiteral.Invoke(completion, session, error);
				BlockLiteral.Release(completion);
				BlockLiteral.Release(onCancel);
			};
			UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(login.Screen, true, null);
		}

		[Export("getSessionForUserWithId:completion:")]
		public void GetSessionForUserWithId(string userId, IntPtr completion)
		{
			NativeObject session;
			lock (Accounts.Sessions) Accounts.Sessions.TryGetValue(userId ?? "", out session);
			BlockLiteral.Invoke(completion, session, session == null ? Constants.Error(Constants.NotSignedIn, "No user with this id is signed in.") : null);
		}

		/// <summary>The sign-in page's redirect back to the app: one that carries an error ends the pending sign-in as cancelled.</summary>
		[Export("handleCustomURL:")]
		public void HandleCustomUrl(NSUrl url)
		{
			var redirect = this["redirectUri"]?.ToString();
			if (pending != null && redirect != null && url != null && url.AbsoluteString.StartsWith(redirect) && url.AbsoluteString.Contains("error="))
				pending.Cancel();
		}
	}

	[Register("VLUserCache")]
	public class UserCache : NativeObject
	{
		[Export("clearUsersCache")] public static void ClearUsersCache() { lock (Accounts.Sessions) Accounts.Sessions.Clear(); }
		[Export("deleteUserWithId:")] public static void DeleteUserWithId(string userId) { lock (Accounts.Sessions) Accounts.Sessions.Remove(userId ?? ""); }

		/// <summary>Keeps the user and token set on it as a signed-in session.</summary>
		[Export("save")]
		public void Save()
		{
			var userId = this["userId"]?.ToString();
			if (userId == null) return;
			var session = New("VLSession");
			session["userId"] = userId;
			session["accessToken"] = this["accessToken"]?.ToString();
			lock (Accounts.Sessions) Accounts.Sessions[userId] = session;
		}
	}
}
