/*
 * Shows the Trouble Codes screen: Read and Clear rows, stored and pending code sections, and a
 * module section with switches. Reading snapshots the chosen modules on the main thread, then
 * works in the background. It reads the VIN, then each module's stored and pending codes, and
 * shows the results back on the UI thread. Clearing asks for confirmation, clears each chosen
 * module, reports any failure, and reads again. Once the VIN is known, the module section offers
 * an enhanced module for the vehicle's make.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using UIKit;
using CoreGraphics;
using WelmeBex.Device;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Controllers;
using WelmeBex.Mobile.Applications.Extensions;
using WelmeBex.OBD2.Commands.Codes;

namespace WelmeBex.Mobile.Applications
{
	public class TroubleCodesView : ScanToolConnectionUIViewController
	{
		/// <summary>
		/// Both code sections are created once and refilled in place by show on every read.
		/// </summary>
		private readonly Section stored = new Section("Stored Codes");
		private readonly Section pending = new Section("Pending Codes");
		private readonly CodeModulesOptionsHelper modules = new CodeModulesOptionsHelper();

		public override void ViewDidLoad()
		{
			Root = new RootElement(Strings.TroubleCodes)
			{
				new Section { new StyledStringElement("Read Codes", ReadData), new StyledStringElement("Clear Codes", confirmClear) },
				stored, pending, modules.Modules
			};
			// Among the Diagnostics tabs this screen is one of them; elsewhere it leads to them.
			if (TabBarController == null) Root.Add(new Section { new RootElement("Diagnostics", r => new DiagnosticsViewController()) });
			// Root is built before base.ViewDidLoad runs.
			base.ViewDidLoad();
		}

		/// <summary>
		/// Reads the VIN (its make and year decide the enhanced module offered), then the stored and
		/// pending codes of the chosen modules.
		/// </summary>
		protected override void ReadData()
		{
			// Pending is emptied first, so old pending codes never remain beside a message in
			// stored.
			show(pending, null);
			if (OBD2Device.Current.State != ConnectionStatus.Connected)
			{
				show(stored, "Not connected to a vehicle");
				return;
			}
			show(stored, "Reading...");
			// The chosen modules are copied on the main thread so the background work reads a
			// fixed list.
			var chosen = modules.ChosenModules.ToList();
			NSObject.InvokeInBackground(() =>
			{
				try
				{
					// A failed VIN answer is ignored, so codes are still read; Make and Year then
					// keep whatever VehicleInfoTools holds.
					try { VehicleInfoTools.Read(); } catch (ObdAnswerException) { }
					var storedCodes = chosen.SelectMany(m => TroubleCode.Read(m.StoredRequest)).ToList();
					var pendingCodes = chosen.SelectMany(m => TroubleCode.Read(m.PendingRequest)).ToList();
					// Results are applied through UpdateControls, off the background thread,
					// together with the enhanced module offer.
					UpdateControls(() =>
					{
						modules.Offer(VehicleInfoTools.Make, VehicleInfoTools.Year);
						show(stored, storedCodes, "No stored codes");
						show(pending, pendingCodes, "No pending codes");
					});
				}
				catch (Exception e)
				{
					// Any failure shows its message in stored, while pending stays empty from the
					// first step.
					UpdateControls(() => show(stored, "Could not read the codes: " + e.Message));
				}
			});
		}

		/// <summary>
		/// Asks first, then clears the codes of the chosen modules and reads them again.
		/// </summary>
		private void confirmClear()
		{
			var chosen = modules.ChosenModules.ToList();
			var alert = UIAlertController.Create("Clear Trouble Codes?", "The codes and monitor results of the chosen modules will be erased.", UIAlertControllerStyle.Alert);
			alert.AddAction(UIAlertAction.Create(Strings.Cancel, UIAlertActionStyle.Cancel, null));
			alert.AddAction(UIAlertAction.Create("Clear", UIAlertActionStyle.Destructive, a => NSObject.InvokeInBackground(() =>
			{
				// Every chosen module is tried; if several fail, only the last error is shown.
				string error = null;
				foreach (var module in chosen)
				{
					try { if (!TroubleCode.Clear(module.ClearRequest)) error = "The vehicle refused to clear the " + module.Name + " codes."; }
					catch (Exception e) { error = e.Message; }
				}
				UpdateControls(() =>
				{
					if (error != null) AlertTools.DisplayAlert("Codes Not Cleared", error);
					// The codes are read again after a clear, whether it succeeded or not.
					ReadData();
				});
			})));
			Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
		}

		private static void show(Section section, string message)
		{
			section.Clear();
			if (message != null) section.Add(new StyledStringElement(message));
		}

		/// <summary>
		/// One row a code with its system, and its ECU when several answered.
		/// </summary>
		private static void show(Section section, List<TroubleCode> codes, string none)
		{
			// The none message shows only when the list is empty; otherwise the section is just
			// cleared.
			show(section, codes.Count == 0 ? none : null);
			// The ECU is added only when the codes come from more than one ECU. Three codes from
			// one ECU show only their system; codes from two ECUs show "system, ECU".
			var severalEcus = codes.Select(c => c.Ecu).Distinct().Count() > 1;
			foreach (var code in codes) section.Add(new StyledStringElement(code.Code, severalEcus ? code.System + ", " + code.Ecu : code.System));
		}

		private class CodeModulesOptionsHelper
		{
			/// <summary>
			/// The module section starts with only the standard module, which is on because it has
			/// no make.
			/// </summary>
			public readonly Section Modules = new Section("Modules") { new EnhancedModuleBooleanElement(CodeModule.Standard) };

			/// <summary>
			/// Only switched-on rows count, in display order.
			/// </summary>
			public IEnumerable<CodeModule> ChosenModules => Modules.Elements.OfType<EnhancedModuleBooleanElement>().Where(e => e.Value).Select(e => e.CodeModule);

			/// <summary>
			/// Offers the enhanced module of the vehicle's make, once.
			/// </summary>
			public void Offer(string make, int year)
			{
				// A make is offered once: a module with that make already listed blocks a second
				// one. A null make offers nothing.
				if (make != null && !Modules.Elements.OfType<EnhancedModuleBooleanElement>().Any(e => e.CodeModule.Make == make))
					Modules.Add(new EnhancedModuleBooleanElement(CodeModule.Enhanced(make, year)));
			}

			private class EnhancedModuleBooleanElement : StyledBooleanElement
			{
				public IModule Module { get; private set; }

				public EnhancedModuleBooleanElement(CodeModule module)
				{
					Module = module;
					Caption = module.Name;
					// Enhanced modules carry a make, so they start off; only the standard module
					// starts on.
					Value = module.Make == null;
				}

				public CodeModule CodeModule => (CodeModule)Module;

				/// <summary>
				/// A module that is not purchased stays off.
				/// </summary>
				public override bool Value
				{
					get { return base.Value; }
					// Setting true on a module that is not available leaves it false, so a locked
					// module cannot be chosen.
					set { base.Value = value && CodeModule.IsAvailable; }
				}

				/// <summary>
				/// The summary shows "locked" for modules that are not available.
				/// </summary>
				public override string Summary() => CodeModule.IsAvailable ? base.Summary() : "locked";
			}
		}
	}
}
