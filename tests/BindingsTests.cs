/*
 * Launches a bare app whose root controller is titled Home, then drives the bound SDK types
 * through it. A sign-in page reports to a delegate that records the session or error, and a
 * service uses that session. The tests also cover a call refused without a session, a cancelled
 * sign-in reaching its completion, and a native block reaching managed code through a trampoline.
 * Touch finds a numbered control by its label in the screen text.
 */
using System;
using System.Text.RegularExpressions;
using Foundation;
using GarleLor;
using JaldeVel;
using ObjCRuntime;
using UIKit;
using Xunit;

namespace WelmeBex.Tests
{
	/// <summary>
	/// This registered name is the string the constructor passes to UIApplication.Launch, so the
	/// two must match.
	/// </summary>
	[Register("BindingsTestDelegate")]
	public class BindingsTestDelegate : UIApplicationDelegate
	{
		public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
		{
			Window = new UIWindow { RootViewController = new UIViewController { Title = "Home" } };
			Window.MakeKeyAndVisible();
			return true;
		}
	}

	public class BindingsTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test launches the app afresh.
		/// </summary>
		public BindingsTests() { UIApplication.Launch("BindingsTestDelegate"); }

		class SignIn : VLLoginViewControllerDelegate
		{
			public VLSession Session;
			public NSError Error;
			public override void DidLoginWithSession(VLLoginViewController loginController, VLSession session) => Session = session;
			public override void DidFailToLoginWithError(VLLoginViewController loginController, NSError error) => Error = error;
		}

		/// <summary>
		/// The first "[n] label" match gives n, which replaces every capital N in command. For
		/// example, "tap N" with "[3] Sign In" becomes "tap 3". The label is used as regex text
		/// without escaping, and a missing label leaves the number empty.
		/// </summary>
		static void Touch(string command, string label)
		{
			var n = Regex.Match(Screen.Text, @"\[(\d+)\] " + label).Groups[1].Value;
			Screen.Do(command.Replace("N", n));
		}

		// J1: signed in on the SDK's page, a VLService member sends its message and the cloud's answer comes back through the binding.
		[Fact]
		public void ServiceAnswersThroughTheBinding()
		{
			var signIn = new SignIn();
			var page = VLLoginViewController.Alloc().InitWithConfiguration(VLConfiguration.DefaultConfiguration);
			page.Delegate = signIn;
			UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(new UINavigationController(page), false, null);
			Touch("type N driver@example.com", "E-mail");
			Touch("type N secret", "Password");
			Touch("tap N", "Sign In");
			// This is checked right after the tap with no wait, so the delegate must already have
			// received the session.
			Assert.NotNull(signIn.Session);
			Assert.DoesNotContain("Sign In", Screen.Text);

			var service = new VLService();
			service.UseSession(signIn.Session);
			var subscription = new VLSubscription { EventType = "startup" };
			VLSubscription created = null;
			NSHttpUrlResponse response = null;
			service.CreateSubscription(subscription, "device-1", (s, r) => { created = s; response = r; }, null);
			// The completion runs later, so the test waits until it has stored the response.
			Assert.True(Screen.WaitFor(_ => response != null));
			Assert.Same(subscription, created);
			Assert.Equal(201, (int)response.StatusCode);
		}

		[Fact]
		public void ServiceRefusesWithoutSession()
		{
			var service = new VLService();
			NSError expired = null, failed = null;
			service.SetAccessTokenExpirationHandler((s, e) => expired = e);
			service.GetDevicesOnSuccess(null, (e, r, body) => failed = e);
			// Only the expiration handler is waited for, and failed is read after it, so the
			// failure callback must have run by then.
			Assert.True(Screen.WaitFor(_ => expired != null));
			Assert.Equal(401, (int)failed.Code);
		}

		[Fact]
		public void CancelledSignInReachesCompletionWithError()
		{
			NSError error = null;
			// There is no wait between the cancel tap and the checks, so the completion has to run
			// during that tap.
			new VLSessionManager().LoginWithCompletion((session, e) => error = e, null);
			Touch("tap N", "Cancel");
			Assert.Equal(VLConstants.ErrorDomain, error.Domain);
			Assert.Equal(VLConstants.UserCancelledErrorCode, error.Code);
			Assert.DoesNotContain("Sign In", Screen.Text);
		}

		// J2: a native block reaches its managed handler through a trampoline with its arguments, and a block argument calls back the native block.
		[Fact]
		public void TrampolinePassesBlockArguments()
		{
			var adapter = new ALGarleLor();
			ALGarleLor gotAdapter = null;
			string gotClient = null;
			ALAuthStatus? reported = null;
			// The native block takes its own pointer, the status and an error pointer, and records
			// only the status.
			var nativeStatus = BlockLiteral.Create(new Action<IntPtr, ALAuthStatus, IntPtr>((block, status, error) => reported = status));
			Action<ALGarleLor, string, ALAuthorizationOnStatus> onAuthorized = (a, client, status) => { gotAdapter = a; gotClient = client; status(ALAuthStatus.Valid, null); };
			var authorized = BlockLiteral.Create(Trampolines.SDALAuthorizationOnAuthorized.Handler, onAuthorized);
			// The call runs the trampoline handler, which calls onAuthorized. That handler calls
			// the status block it was given, so reported is set only if the whole chain passes its
			// arguments through.
			BlockLiteral.Invoke(authorized, adapter, "client-id", nativeStatus);
			Assert.Same(adapter, gotAdapter);
			Assert.Equal("client-id", gotClient);
			Assert.Equal(ALAuthStatus.Valid, reported);
		}
	}
}
