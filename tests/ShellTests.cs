using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using Xunit;

namespace WelmeBex.Tests
{
	public class ShellTests : ScreenTest
	{
		[Fact]
		public void StartShowsTheMenuBesideTheDataLogs()
		{
			Start();
			AcceptStartupPrompts();
			var screen = Screen.Text;
			foreach (var entry in new[] { "Connect", "Data Logs: (active)", "Quick Log", "Dashboard", "Monitor", "Trouble Codes", "Vehicle Information", "Directory View 1", "Help & Support", "Configuration" })
				Assert.Contains("] " + entry + "\n", screen);
			Assert.Matches(@"\[\[ detail \]\]\n  == Logs ==\n  \[\d+\] iPad/MainView/list.png\n  Recorded Data Logs", screen);
		}

		[Fact]
		public void HelpOpensTheUsersGuide()
		{
			Start();
			AcceptStartupPrompts();
			Assert.Contains("== Help ==", Tap("Help & Support"));
			Tap("Using the Manual");
			Assert.Contains(ApplicationConstants.UsersGuide, UIApplication.SharedApplication.OpenedUrls);
		}

		[Fact]
		public void DirectoryViewOpensItsPageThenHighlightsDashboard()
		{
			Start();
			AcceptStartupPrompts();
			var screen = Tap("Directory View 1");
			Assert.Contains("https://partner.example/blog/obdfusion/", UIApplication.SharedApplication.OpenedUrls);
			Assert.Contains("] Dashboard: (active)", screen);
			Assert.Contains("] Data Logs\n", screen);
		}
	}
}
