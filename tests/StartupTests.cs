/*
 * Covers what a fresh or repeated start shows and keeps: the licence, the statistics question and
 * the rating prompt, the error alerts and debug log, warning dialogs, connection notifications and
 * analytics. Many tests call Terminate and then Start to prove that an answer given once is saved
 * and not asked again; ScreenTest's Start clears the statics of the app's helpers, so only saved
 * settings and files carry over. Waits that use a 1500 ms limit are expected to fail, showing that
 * a prompt stays away.
 */
using System;
using System.IO;
using System.Linq;
using Google.Analytics;
using UIKit;
using UserNotifications;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.Shared;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests
{
	public class StartupTests : ScreenTest
	{
		[Fact]
		public void TheLicenceComesBeforeEveryOtherPromptCannotBeSwipedAwayAndIsRememberedAcrossARestart()
		{
			Start();
			Assert.True(Screen.WaitFor(s => s.Contains("License-4.pdf")), Screen.Text);
			// Declining only brings up a notice; after OK the licence is still waiting.
			Tap("Decline");
			Tap("OK");
			// "back" cannot dismiss the licence: Accept is still offered.
			Assert.Contains("] Accept", Screen.Do("back"));
			// The statistics question waits until the licence is accepted.
			Assert.DoesNotContain("Help Improve", Screen.Text);
			Assert.Contains("** Help Improve WelmeBex **", Tap("Accept"));
			Tap("No");
			UIApplication.Terminate();
			Start();
			Assert.False(Screen.WaitFor(s => s.Contains("License-4.pdf") || s.Contains("Help Improve"), 1500), Screen.Text);
		}

		[Fact]
		public void ALicenceAcceptedAtAnOlderVersionIsAskedAgain()
		{
			// A saved licence version one below the current one counts as not accepted.
			OBD2ApplicationBase.Instance.Settings.LicenseAgreementVersionNumber = LicenseHelper.LicenseAgreementVersion - 1;
			Start();
			Assert.True(Screen.WaitFor(s => s.Contains("License-4.pdf")), Screen.Text);
		}

		[Fact]
		public void ADueRatingPromptAnsweredNoOpensTheFeedbackMailWithTheDebugLog()
		{
			Start();
			AcceptStartupPrompts(shareStatistics: true);
			// A last rating prompt 31 days back makes the prompt due at the next start.
			OBD2ApplicationBase.Instance.Settings.LastRatingPromptDate = DateTime.Now.AddDays(-31);
			UIApplication.Terminate();
			Start();
			Assert.True(Screen.WaitFor(s => s.Contains("** Help Us Help You **")), Screen.Text);
			// Answering no opens a feedback mail with the debug log attached.
			Tap("No, I don't");
			Assert.True(Screen.WaitFor(s => s.Contains("Attachment: debug.log")), Screen.Text);
			Assert.Contains("(mail sent: WelmeBex Feedback)", Tap("Send"));
			UIApplication.Terminate();
			Start();
			// Once answered, the prompt does not come back at the next start.
			Assert.False(Screen.WaitFor(s => s.Contains("Help Us Help You"), 1500), Screen.Text);
		}

		[Fact]
		public void ErrorsShowAsAlertsAndGoToTheDebugLogUnderDocuments()
		{
			Start();
			AcceptStartupPrompts();
			// An error becomes an alert naming its type and message, and is also written to the
			// debug log.
			StatusDisplay.Current.DisplayError(new InvalidOperationException("No adapter answered"));
			Assert.True(Screen.WaitFor(s => s.Contains("InvalidOperationException: No adapter answered - Error info stored in error log")), Screen.Text);
			Tap("OK");

			var dialogs = StatusDisplay.Current.DialogDisplay;
			dialogs.Show(DialogId.ConnectionProgress, "Opening the interface");
			dialogs.Show(DialogId.ConnectionProgress, "Initialising the adapter");
			// Showing the same DialogId again replaces its text, so only one progress line is on
			// the screen.
			Assert.Single(Screen.Text.Split('\n'), l => l.Contains("Initialising the adapter") || l.Contains("Opening the interface"));
			dialogs.Dismiss(DialogId.ConnectionProgress);
			Assert.DoesNotContain("Initialising the adapter", Screen.Text);

			// Terminate writes the stop entry, so the log can be checked for the start, the error
			// and the stop in that order.
			UIApplication.Terminate();
			var log = File.ReadAllText(Path.Combine(Home, "Documents", "debug-info", "debug.log"));
			Assert.Matches("(?s)Application start.*No adapter answered.*Application stop", log);
		}

		[Fact]
		public void TheWarningsDoNotShowAgainSwitchClearsDisplayNextTime()
		{
			Start();
			AcceptStartupPrompts();
			var warning = new WarningDialog("Data in progress will be lost");
			warning.Show(AppDelegate.Instance.Window.RootViewController);
			// Turning the switch off shows the "Do not show again" label; after Cancel the
			// dialog's DisplayNextTime is false.
			Assert.Contains("Do not show again", Tap("switch: off"));
			Tap("Cancel");
			Assert.False(warning.DisplayNextTime);
		}

		[Fact]
		public void ALostConnectionPostsItsNotificationWhichOffersToConnectAndAWatchNotificationDoesNot()
		{
			Start();
			AcceptStartupPrompts();
			// Exactly these two notification categories are registered, in this order.
			Assert.Equal(new[] { "connectionNotification", "failedConnectionNotification" }, UNUserNotificationCenter.Current.Categories.Select(c => c.Identifier));
			StartAdapter();
			Connect();
			// With the adapter gone, requiring a PID makes the app notice the lost connection and
			// post its notification.
			Adapter.Stop();
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Screen.WaitFor(s => s.Contains("(notification: WelmeBex Connection Lost)") && s.Contains("] OK\n")), Screen.Text);
			Tap("OK");
			// A new adapter listens on a new port, so the preference is pointed at it before Find
			// OBD Device reconnects.
			StartAdapter();
			PointAtAdapter(Adapter.Port);
			Tap("Find OBD Device");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
			OBD2Device.Disconnect();
			// The failure notification offers Try Again, which connects to the adapter still
			// running.
			NotificationHelper.DisplayConnectionFailureNotification("No adapter answered.");
			Assert.Contains("(notification: WelmeBex - No adapter answered. Connection failed)", Screen.Text);
			Tap("Try Again");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
			// A notification of neither category offers only its dismiss button.
			Assert.Contains("Check the tyres\n[1] Cancel\n(", Screen.Do("watch ScheduleNotification Check the tyres"));
		}

		[Fact]
		public void OptedInStatisticsReportScreenNamesFromTheNextStart()
		{
			Start();
			AcceptStartupPrompts(shareStatistics: true);
			UIApplication.Terminate();
			Start();
			Tap("Messages, Trip Meters and Graphing");
			Assert.Contains("UA-XXXXXXXX-X &cd=Messages", File.ReadAllLines(Path.Combine(Home, "Library", "analytics.log")));
		}

		[Fact]
		public void OptedOutStatisticsSendNothing()
		{
			Start();
			AcceptStartupPrompts();
			UIApplication.Terminate();
			Start();
			// The count of sent hits is taken after the restart, so any hits from start-up do not
			// count against the tap.
			var sent = Gai.SharedInstance.Sent.Count;
			Tap("Messages, Trip Meters and Graphing");
			Assert.Equal(sent, Gai.SharedInstance.Sent.Count);
		}
	}
}
