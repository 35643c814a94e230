using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;

using SQLite;
using WelmeBex.SqlCipher.SQLite.Extensions;
using WelmeBex.WebServices;
using WelmeBex.WebServices.VehicleReportingv2;

namespace WelmeBex.Utilities.VehicleReporting
{
	/// <summary>
	/// Keeps vehicle reports in an encrypted database and sends those not yet synchronized to the
	/// vehicle reporting service.
	/// </summary>
	public class VehicleReporter
	{
		private static readonly HttpClient httpClient = new HttpClient();

		private readonly SQLiteConnection connection;

		private readonly string serviceUrl;

		static VehicleReporter()
		{
			// sqlite-net sets its default native SQLite in its static constructor; the cipher-capable
			// one must replace it, or the password would be ignored.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SQLiteConnection).TypeHandle);
			SQLitePCL.Batteries_V2.Init();
		}

		/// <summary>
		/// Opens (or creates) the report database with its password. A wrong password fails here.
		/// </summary>
		public VehicleReporter(string databasePath, string password, string serviceUrl)
		{
			this.serviceUrl = serviceUrl;
			connection = new SQLiteConnection(databasePath);
			connection.SetPassword(password);
			connection.CreateTable<ReportInformation>();
			connection.CreateTable<SupportedItemBitmap>();
			connection.CreateTable<Vehicle>();
		}

		/// <summary>
		/// Stores the report of a vehicle as the adapter found it. The fingerprint names the vehicle's
		/// build and supported items: the same build is stored once, a changed one is a new report
		/// to synchronize. Returns the fingerprint.
		/// </summary>
		public string Report(Vehicle vehicle, string reportingAdapter, List<SupportedItemBitmap> supportedItems)
		{
			UIKit.UIDevice device = UIKit.UIDevice.CurrentDevice;
			vehicle.Fingerprint = null;
			supportedItems.ForEach(item => item.Fingerprint = null);
			var stream = new MemoryStream();
			WebServiceHelper.SerializeToXml(new VehicleReport { Vehicle = vehicle, SupportedItems = supportedItems }, stream);
			string fingerprint = BitConverter.ToString(SHA1.HashData(stream.ToArray())).Replace("-", string.Empty);
			lock (connection)
			{
				if (connection.Find<ReportInformation>(fingerprint) != null)
				{
					return fingerprint;
				}
				vehicle.Fingerprint = fingerprint;
				vehicle.SynchronizationState = SynchronizationState.SynchronizationRequired;
				supportedItems.ForEach(item => item.Fingerprint = fingerprint);
				connection.RunInTransaction(() => {
					connection.Insert(new ReportInformation {
						Fingerprint = fingerprint,
						ApplicationVersion = typeof(VehicleReporter).Assembly.GetName().Version.ToString(),
						ReportingApplication = Foundation.NSBundle.MainBundle.BundleIdentifier,
						ReportingPlatform = device.SystemName + " " + device.SystemVersion,
						ReportingAdapter = reportingAdapter
					});
					connection.InsertOrReplace(vehicle);
					connection.InsertAll(supportedItems);
				});
			}
			return fingerprint;
		}

		/// <summary>
		/// Reads a stored report back, or null when there is none with that fingerprint.
		/// </summary>
		public VehicleReport Read(string fingerprint)
		{
			lock (connection)
			{
				ReportInformation information = connection.Find<ReportInformation>(fingerprint);
				if (information == null)
				{
					return null;
				}
				return new VehicleReport {
					ReportInformation = information,
					Vehicle = connection.Find<Vehicle>(fingerprint),
					SupportedItems = connection.Table<SupportedItemBitmap>().Where(item => item.Fingerprint == fingerprint).OrderBy(item => item.Id).ToList()
				};
			}
		}

		/// <summary>
		/// Sends each report that needs it to the service, as XML, and marks it synchronized once the
		/// service took it. A service that cannot be reached leaves the rest for the next time.
		/// Returns how many were sent.
		/// </summary>
		public int Synchronize()
		{
			int sent = 0;
			if (string.IsNullOrEmpty(serviceUrl))
			{
				return sent;
			}
			List<Vehicle> pending;
			lock (connection)
			{
				pending = connection.Table<Vehicle>().Where(v => v.SynchronizationState == SynchronizationState.SynchronizationRequired).ToList();
			}
			foreach (Vehicle vehicle in pending)
			{
				var stream = new MemoryStream();
				WebServiceHelper.SerializeToXml(Read(vehicle.Fingerprint), stream);
				try
				{
					httpClient.PostAsync(serviceUrl, new ByteArrayContent(stream.ToArray()) { Headers = { { "Content-Type", "text/xml; charset=utf-8" } } }).GetAwaiter().GetResult().EnsureSuccessStatusCode();
				}
				catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
				{
					break;
				}
				vehicle.SynchronizationState = SynchronizationState.Synchronized;
				lock (connection)
				{
					connection.Update(vehicle);
				}
				sent++;
			}
			return sent;
		}
	}
}
