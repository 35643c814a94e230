/*
 * Exercises the web service clients and the vehicle report store against a local service that
 * records each request body it receives in Received. Each test gets its own temporary HOME, and
 * the constructor finds a free loopback port by binding a listener to port 0, reading the port and
 * stopping it before the service takes that port. Reports go to an encrypted SQLite file in that
 * home, opened by VehicleReporter with a password and an optional service URL; with a null URL a
 * reporter only stores and reads. Dispose stops the service and puts HOME back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Foundation;
using SQLite;
using WelmeBex.Utilities.VehicleReporting;
using WelmeBex.WebServices;
using WelmeBex.WebServices.EnhancedDiagnostics;
using WelmeBex.WebServices.OBDLink;
using WelmeBex.WebServices.VehicleReportingv2;
using Xunit;

public class WebServiceTests : IDisposable
{
	readonly string home = Directory.CreateTempSubdirectory().FullName;
	readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
	readonly int port;
	readonly WebServiceStandIn service;

	public WebServiceTests()
	{
		Environment.SetEnvironmentVariable("HOME", home);
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		service = new WebServiceStandIn(port, TextWriter.Null);
	}

	public void Dispose()
	{
		service.Stop();
		Environment.SetEnvironmentVariable("HOME", oldHome);
	}

	/// <summary>
	/// Every reporter in a test opens this same file, so a second reporter reads what the first
	/// stored.
	/// </summary>
	string Db => Path.Combine(home, "reports.db3");

	/// <summary>
	/// Builds a single Mode 01 support bitmap for ECU 7E8 from the given bits.
	/// </summary>
	static List<SupportedItemBitmap> Mode01(uint items) => new List<SupportedItemBitmap> { new SupportedItemBitmap { Key = SupportedItemKeys.Mode01, Ecu = "7E8", SupportedItems = items } };

	[Fact]
	public void RegistrationReachesTheServiceThatTheSettingNames()
	{
		// The registration helper takes its service URL from the user default named
		// RegistrationServiceUrl, here pointed at the local service.
		NSUserDefaults.StandardUserDefaults.SetString("http://127.0.0.1:" + port + "/webservices/RegistrationService.asmx", "RegistrationServiceUrl");
		OBDLinkRegistrationHelper.RegisterDevice("OBDII", "ELM", "ELM327 v1.5", "1.0", "115510123", "ELM327 v1.5 on TCP");
		// One registration makes exactly one request, whose XML carries the serial number and the
		// system name.
		string xml = Assert.Single(service.Received);
		Assert.Contains("<SerialNumber>115510123</SerialNumber>", xml);
		Assert.Contains("<SystemName>iOS</SystemName>", xml);
	}

	[Fact]
	public void RegistrationRoundTripsThroughXml()
	{
		var stream = new MemoryStream();
		WebServiceHelper.SerializeToXml(new OBDLinkiOSRegistration { SerialNumber = "115510123", Build = new iOSBuildInformation { Model = "iPad" } }, stream);
		stream.Position = 0;
		var back = WebServiceHelper.DeserializeFromXml<OBDLinkiOSRegistration>(stream);
		Assert.Equal("115510123", back.SerialNumber);
		Assert.Equal("iPad", back.Build.Model);
		// Authentication is not set here, yet a fixed value comes back: the type fills it in
		// itself, and it survives the round trip.
		Assert.Equal("YOUR-AUTHENTICATION-KEY", back.Authentication);
	}

	[Fact]
	public void ReportIsStoredReadBackAndSynchronized()
	{
		var reporter = new VehicleReporter(Db, "it's secret", "http://127.0.0.1:" + port + "/VehicleReporting");
		// Report stores the vehicle and its support bitmaps and returns the fingerprint that Read
		// looks up.
		string fingerprint = reporter.Report(new Vehicle { Vin = "1FTFW1E50JFA00000", OBDProtocol = 6 }, "ELM327 v1.5", Mode01(0xBE3EB813));
		// Synchronize returns how many reports reached the service: here one.
		Assert.Equal(1, reporter.Synchronize());
		// A reporter with a null URL opens the same file and sees the stored report marked
		// Synchronized.
		VehicleReport report = new VehicleReporter(Db, "it's secret", null).Read(fingerprint);
		Assert.Equal("1FTFW1E50JFA00000", report.Vehicle.Vin);
		Assert.Equal(SynchronizationState.Synchronized, report.Vehicle.SynchronizationState);
		Assert.Equal(0xBE3EB813u, Assert.Single(report.SupportedItems).SupportedItems);
		Assert.Equal("ELM327 v1.5", report.ReportInformation.ReportingAdapter);
		Assert.Contains("<Vin>1FTFW1E50JFA00000</Vin>", Assert.Single(service.Received));
	}

	[Fact]
	public void DatabaseDoesNotOpenWithAWrongPasswordOrNone()
	{
		new VehicleReporter(Db, "secret", null).Report(new Vehicle { Vin = "X" }, "ELM327", Mode01(1));
		// A wrong password fails on opening; a plain connection with no password opens but fails
		// on the first query.
		Assert.Throws<SQLiteException>(() => new VehicleReporter(Db, "wrong", null));
		Assert.Throws<SQLiteException>(() => new SQLiteConnection(Db).Table<Vehicle>().Count());
	}

	[Fact]
	public void SynchronizationWithTheServiceUnreachableKeepsTheReportPending()
	{
		// With the service stopped, nothing listens on the port.
		service.Stop();
		var reporter = new VehicleReporter(Db, "secret", "http://127.0.0.1:" + port + "/VehicleReporting");
		string fingerprint = reporter.Report(new Vehicle { Vin = "X" }, "ELM327", Mode01(1));
		// No report was sent, so zero is returned and the report stays SynchronizationRequired for
		// a later attempt.
		Assert.Equal(0, reporter.Synchronize());
		Assert.Equal(SynchronizationState.SynchronizationRequired, reporter.Read(fingerprint).Vehicle.SynchronizationState);
	}

	[Fact]
	public void FeatureVersionsAreReadBackFromTheirXml()
	{
		// The list element and each of its items share the name Versions.
		string xml = "<FeatureVersions><Versions><Versions><FeatureIdentifier>Mode22</FeatureIdentifier><Version>3</Version></Versions>"
			+ "<Versions><FeatureIdentifier>Mode21</FeatureIdentifier><Version>2.1</Version></Versions></Versions></FeatureVersions>";
		var versions = WebServiceHelper.DeserializeFromXml<FeatureVersions>(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
		// Items keep their document order, and a version such as 2.1 is kept as written.
		Assert.Equal(new[] { "Mode22 3", "Mode21 2.1" }, versions.Versions.Select(v => v.FeatureIdentifier + " " + v.Version));
	}
}
