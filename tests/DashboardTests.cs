/*
 * Drives the dashboard through the test screen and also calls the page, gauge and item classes
 * directly. The screen tests start the app, open the Dashboard and check the listed gauge texts.
 * They also check the XML page files written under Library/Dashboards. Page saves happen in the
 * background, so the checks on those files poll with Saved until a complete file appears. The
 * class-level tests build DashboardPage and gauge items in memory to cover the XML round trip, the
 * warning levels and smoothing. The shown flag links opening the dashboard to Dispose, which
 * leaves the dashboard again after the test.
 */
using System;
using System.IO;
using System.Linq;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Gauges;
using WelmeBex.Mobile.Applications.LoggableItems;
using WelmeBex.OBD2;
using WelmeBex.Utilities.FileManagement;
using Xunit;

namespace WelmeBex.Tests
{
	public class DashboardTests : ScreenTest
	{
		/// <summary>
		/// Set only by Dashboard(), so Dispose taps away only from tests that actually opened the
		/// dashboard.
		/// </summary>
		private bool shown;

		/// <summary>
		/// Every page file is expected directly in this folder; the tests read, lock and count the
		/// files here.
		/// </summary>
		private static string Folder => Path.Combine(AppDirectories.Library, "Dashboards");

		private string Dashboard()
		{
			shown = true;
			return Tap("Dashboard");
		}

		/// <summary>
		/// Waits until a page file is written whole and holds the text.
		/// </summary>
		private static bool Saved(string text) => Screen.WaitFor(_ => Directory.GetFiles(Folder).Select(File.ReadAllText).Any(x => x.Contains(text) && x.TrimEnd().EndsWith("</DashboardItems>")));

		/// <summary>
		/// A fresh start with no saved pages shows the four default gauges, each still without a
		/// value ("--"). It also writes a page that includes the Fuel Economy item, 0110.
		/// </summary>
		[Fact]
		public void DashboardShowsTheDefaultPageOfFourGauges()
		{
			Start();
			AcceptStartupPrompts();
			var screen = Dashboard();
			foreach (var gauge in new[] { "Engine RPM: -- rpm", "Vehicle Speed: -- mph", "Throttle Position: -- %", "Fuel Economy: -- mpg" })
				Assert.Contains("] " + gauge + "\n", screen);
			Assert.True(Saved("<LoggableItem>0110</LoggableItem>"));
		}

		/// <summary>
		/// The sample vehicle answers RPM as 41 0C 1A F8, and by the OBD-II rule of (256A+B)/4 that
		/// is 0x1AF8 = 6904 / 4 = 1726 rpm. Rewriting the file to 70 30 gives 28720 / 4 = 7180,
		/// which lies in the warning band. Switching to metric turns the same speed of 31 mph into
		/// 50 km/h without reconnecting.
		/// </summary>
		[Fact]
		public void GaugesShowWhatEachPollDecodesInTheChosenUnits()
		{
			var vehicle = Path.Combine(Home, "vehicle.json");
			// The adapter reads the copy in Home, so the later edit to it changes the live answers
			// while the gauges are polling.
			File.Copy("vehicle.json", vehicle);
			Start();
			AcceptStartupPrompts();
			StartAdapter(vehicle);
			Connect();
			Dashboard();
			Assert.True(Screen.WaitFor(s => s.Contains("] Engine RPM: 1726 rpm\n") && s.Contains("] Vehicle Speed: 31 mph\n")), Screen.Text);
			File.WriteAllText(vehicle, File.ReadAllText(vehicle).Replace("41 0C 1A F8", "41 0C 70 30"));
			Assert.True(Screen.WaitFor(s => s.Contains("] Engine RPM: 7180 rpm (warning)\n")), Screen.Text);
			UnitsPreferencesHandlers.SaveUnitSystemPreference(UnitSystem.Metric);
			Assert.True(Screen.WaitFor(s => s.Contains("] Vehicle Speed: 50 km/h\n")), Screen.Text);
		}

		/// <summary>
		/// Changes are made on screen, the app is terminated and started again, and the page is
		/// then removed.
		/// </summary>
		[Fact]
		public void AChangedPageSurvivesARestartAndRemovingItDeletesItsFile()
		{
			Start();
			AcceptStartupPrompts();
			Dashboard();
			Tap("Smoothing");
			Tap("Medium");
			// One smoothing choice applies to every gauge on page 0, not only to the selected one.
			Assert.All(AppDelegate.Instance.DashboardManager.Pages[0].DashboardItems, item => Assert.Equal(DashboardGaugeSmoothing.Medium, item.View.DashboardGaugeSmoothing));
			Tap("Engine RPM");
			Tap("Number of Decimals");
			Tap("2");
			Assert.True(Saved("<NumberOfDecimals>Two</NumberOfDecimals>"));
			// Leaving the dashboard before Terminate, as Dispose also does.
			Tap("Data Logs");
			UIApplication.Terminate();
			var restarted = DateTime.UtcNow;
			Start();
			Dashboard();
			// The start writes each page file again in the background; the removal below comes after it.
			Assert.True(Screen.WaitFor(_ => Directory.GetFiles(Folder).All(f => File.GetLastWriteTimeUtc(f) >= restarted)));
			// Two decimals survived the restart and the rewrite that the restart causes.
			Assert.True(Saved("<NumberOfDecimals>Two</NumberOfDecimals>"));
			Assert.Contains("] Number of Decimals: 2\n", Tap("Engine RPM"));
			Screen.Do("back");
			Tap("Remove Page");
			// Removing the only page deletes its file; the folder stays but is empty.
			Assert.Empty(Directory.GetFiles(Folder));
			Assert.DoesNotContain("Engine RPM", Screen.Text);
		}

		/// <summary>
		/// Choosing "Arc DarkTop" changes the gauge kind to an arc with its location at the top.
		/// Red is written as the four numbers "1 0 0 1". The expected strings include newlines and
		/// indentation, so they also pin the saved XML layout.
		/// </summary>
		[Fact]
		public void AGaugeTakesTheTemplateAndColourChosenForIt()
		{
			Start();
			AcceptStartupPrompts();
			Dashboard();
			Tap("Vehicle Speed");
			Tap("Gauge Template");
			Assert.Contains("] Arc Location: Top\n", Tap("Arc DarkTop"));
			Tap("Color");
			Assert.Contains("] Color: Red\n", Tap("Red"));
			Assert.True(Saved("<ArcGauge>\n    <LoggableItem>010D</LoggableItem>"));
			Assert.True(Saved("<Style>DarkTop</Style>\n      <NumberOfDecimals>Zero</NumberOfDecimals>\n      <ValueMultiplier>x1</ValueMultiplier>\n      <Color>1 0 0 1</Color>"));
		}

		/// <summary>
		/// broken.xml stops after an opening tag and cannot be parsed, so it is skipped. page.xml
		/// yields exactly one page holding one radial RPM gauge, and no default page is added.
		/// </summary>
		[Fact]
		public void ASavedPageIsShownInsteadOfTheDefaultAndAMalformedFileIsSkipped()
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, "broken.xml"), "<DashboardItems><DigitalGauge>");
			File.WriteAllText(Path.Combine(Folder, "page.xml"), "<DashboardItems FileVersion=\"1\"><RadialGauge><LoggableItem>010C</LoggableItem>"
				+ "<Location><HeightPercentage>100</HeightPercentage><WidthPercentage>100</WidthPercentage><LeftPercentage>0</LeftPercentage><TopPercentage>0</TopPercentage><IsSquare>True</IsSquare></Location>"
				+ "<GaugeConfiguration><Title>Engine RPM</Title><Style>Plain</Style><NumberOfDecimals>One</NumberOfDecimals><ValueMultiplier>x1</ValueMultiplier><Color>1 1 1 1</Color></GaugeConfiguration></RadialGauge></DashboardItems>");
			Start();
			AcceptStartupPrompts();
			var screen = Dashboard();
			// \d+ matches whatever item numbers the screen assigns; the rest of the listing must
			// match line for line.
			Assert.Matches(@"Page 1\n    \[\d+\] Engine RPM: -- rpm\n    \[\d+\] Remove Page\n", screen);
			Assert.DoesNotContain("Page 2", screen);
			Assert.Contains("] Gauge Template: Radial Plain\n", Tap("Engine RPM"));
		}

		/// <summary>
		/// The saved page holds Fuel Economy and Engine RPM but no speed gauge. A reading therefore
		/// appears only if the app also polls the speed that fuel economy is computed from.
		/// </summary>
		[Fact]
		public void FuelEconomyWithoutASpeedGaugePollsTheSpeedItNeeds()
		{
			Directory.CreateDirectory(Folder);
			var location = "<Location><HeightPercentage>50</HeightPercentage><WidthPercentage>100</WidthPercentage><LeftPercentage>0</LeftPercentage><TopPercentage>0</TopPercentage><IsSquare>True</IsSquare></Location>";
			Func<string, string, string> gauge = (pid, title) => "<RadialGauge><LoggableItem>" + pid + "</LoggableItem>" + location
				+ "<GaugeConfiguration><Title>" + title + "</Title><Style>Plain</Style><NumberOfDecimals>One</NumberOfDecimals><ValueMultiplier>x1</ValueMultiplier><Color>1 1 1 1</Color></GaugeConfiguration></RadialGauge>";
			File.WriteAllText(Path.Combine(Folder, "page.xml"), "<DashboardItems FileVersion=\"1\">" + gauge("0110", "Fuel Economy") + gauge("010C", "Engine RPM") + "</DashboardItems>");
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			Dashboard();
			Assert.True(Screen.WaitFor(s => s.Contains("] Fuel Economy: 71.1 mpg\n")), Screen.Text);
		}

		/// <summary>
		/// The page is saved, loaded and saved again. The second save must produce the same text as
		/// the first, byte for byte.
		/// </summary>
		[Fact]
		public void APageRoundTripsThroughItsXml()
		{
			var file = Path.Combine(Home, "page.xml");
			var page = new DashboardPage(file);
			var fuel = new RadialGaugeConfiguration { Title = "Fuel Economy", Style = SGaugeRadialBuiltInStyle.DarkFill, NumberOfDecimals = NumberOfDecimals.One, ValueMultiplier = ValueMultiplier.x1000, Color = ColorPallete.Tomato };
			page.DashboardItems.Add(DashboardItem.Create(fuel, LoggableItems.FuelEconomy, new PanelLayoutLocation(25, 30, 10, 20, false), page));
			// An empty PanelLayoutLocation and default style and colour values also have to
			// survive the round trip.
			page.DashboardItems.Add(DashboardItem.Create(new ArcGaugeConfiguration { Title = "Mass Air Flow", Location = ArcGaugeLocation.Bottom }, LoggableItems.MassAirFlow, new PanelLayoutLocation(), page));
			page.Save();
			var saved = File.ReadAllText(file);
			var loaded = new DashboardPage(file);
			Assert.Equal(new[] { LoggableItems.FuelEconomy, LoggableItems.MassAirFlow }, loaded.DashboardItems.Select(item => item.LoggableItem));
			File.Delete(file);
			loaded.Save();
			Assert.Equal(saved, File.ReadAllText(file));
		}

		/// <summary>
		/// Checks both sides of each limit: 5999 is plain, 6000 up to 7199 is a warning and 7200 is
		/// critical. The item has no page (null) and is inflated on its own.
		/// </summary>
		[Fact]
		public void AGaugeMarksItsWarningAndCriticalLevels()
		{
			var rpm = new DigitalGaugeDashboardItem(LoggableItems.Rpm, new PanelLayoutLocation(), null);
			rpm.Inflate(new PlatformContext());
			foreach (var text in new[] { "5999 rpm", "6000 rpm (warning)", "7199 rpm (warning)", "7200 rpm (critical)" })
			{
				rpm.SetValue(double.Parse(text.Split(' ')[0]));
				// DoDrawingActivities must report that it redrew, and View.Text only holds the new
				// value after that.
				Assert.True(rpm.DoDrawingActivities());
				Assert.Equal(text, rpm.View.Text);
			}
		}

		/// <summary>
		/// With Medium smoothing, a gauge at 0 given 100 shows 25, a quarter of the way. This holds
		/// for both gauges, because the setting is made on the page after inflating.
		/// </summary>
		[Fact]
		public void SmoothingMovesEveryGaugeOfThePagePartOfTheWay()
		{
			var page = new DashboardPage(Path.Combine(Home, "page.xml"));
			page.DashboardItems.Add(new DigitalGaugeDashboardItem(LoggableItems.Rpm, new PanelLayoutLocation(), page));
			page.DashboardItems.Add(new DigitalGaugeDashboardItem(LoggableItems.Throttle, new PanelLayoutLocation(), page));
			page.Inflate(new PlatformContext());
			page.DashboardGaugesSmoothing = DashboardGaugeSmoothing.Medium;
			foreach (var item in page.DashboardItems)
			{
				item.SetValue(0);
				item.SetValue(100);
				Assert.Equal(25, item.View.Value);
			}
		}

		public override void Dispose()
		{
			// Leaving the dashboard releases its PIDs from the connection, which all tests share.
			if (shown)
				Tap("Data Logs");
			base.Dispose();
		}

		/// <summary>
		/// The second gauge's width "half" is not a number, so the whole page is skipped. A default
		/// page (with 0110) is written instead, and page.xml keeps its exact text.
		/// </summary>
		[Fact]
		public void APageWithAnItemThatCannotBeReadIsSkippedAndItsFileKept()
		{
			Directory.CreateDirectory(Folder);
			Func<string, string, string> gauge = (pid, width) => "<DigitalGauge><LoggableItem>" + pid + "</LoggableItem><Location><HeightPercentage>50</HeightPercentage><WidthPercentage>" + width
				+ "</WidthPercentage><LeftPercentage>0</LeftPercentage><TopPercentage>0</TopPercentage><IsSquare>True</IsSquare></Location><GaugeConfiguration><Title>" + pid + "</Title><Style>Dark</Style><NumberOfDecimals>Zero</NumberOfDecimals><ValueMultiplier>x1</ValueMultiplier><Color>1 1 1 1</Color></GaugeConfiguration></DigitalGauge>";
			var file = Path.Combine(Folder, "page.xml");
			File.WriteAllText(file, "<DashboardItems FileVersion=\"1\">" + gauge("010C", "50") + gauge("010D", "half") + gauge("0111", "50") + "</DashboardItems>");
			var text = File.ReadAllText(file);
			Start();
			AcceptStartupPrompts();
			Dashboard();
			Assert.True(Saved("<LoggableItem>0110</LoggableItem>"));
			Assert.Equal(text, File.ReadAllText(file));
		}

		/// <summary>
		/// The page file is opened with FileShare.None, so the save triggered by choosing "2"
		/// cannot write. The one-second sleep lets that save run while the lock is held. The app
		/// must keep running, and choosing "1" afterwards is saved normally.
		/// </summary>
		[Fact]
		public void ASaveThatCannotWriteThePageFileFailsQuietly()
		{
			Start();
			AcceptStartupPrompts();
			Dashboard();
			Assert.True(Saved("<LoggableItem>0110</LoggableItem>"));
			Tap("Engine RPM");
			Tap("Number of Decimals");
			using (File.Open(Directory.GetFiles(Folder).Single(), FileMode.Open, FileAccess.Read, FileShare.None))
			{
				Tap("2");
				System.Threading.Thread.Sleep(1000);
			}
			Tap("Number of Decimals");
			Tap("1");
			Assert.True(Saved("<NumberOfDecimals>One</NumberOfDecimals>"));
		}
	}
}
