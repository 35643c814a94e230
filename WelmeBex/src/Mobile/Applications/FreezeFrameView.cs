/*
 * Reads the stored freeze frame from the connected vehicle off the main thread and lists it: the
 * trouble code that stored it, then a row for each supported PID that answered. Rows are gathered
 * in a list and added to the section together once reading ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Commands.Codes;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The freeze frame (mode 02, frame 0): the code that stored it and the values of the supported
	/// PIDs at that moment.
	/// </summary>
	public class FreezeFrameView : ScanToolConnectionUIViewController
	{
		private readonly Section frame = new Section("Freeze Frame");

		public override void ViewDidLoad()
		{
			Root = new RootElement("Freeze Frame") { new Section { new StyledStringElement("Read Freeze Frame", ReadData) }, frame };
			base.ViewDidLoad();
		}

		protected override void ReadData()
		{
			// Clearing first keeps a repeated read from stacking onto the earlier rows.
			frame.Clear();
			if (OBD2Device.Current.State != ConnectionStatus.Connected)
			{
				frame.Add(new StyledStringElement("Not connected to a vehicle"));
				return;
			}
			// Taken before the background work starts, so the loop uses the PIDs known at the tap.
			var pids = OBD2Device.Current.SupportedPIDs;
			NSObject.InvokeInBackground(() =>
			{
				var rows = new List<Element>();
				try
				{
					var cause = query(0x02);
					// PID 02 answers 42 02 00 and then two code bytes; when both are zero, no
					// frame is stored.
					if (cause == null || cause.Length < 5 || (cause[3] == 0 && cause[4] == 0)) rows.Add(new StyledStringElement("No freeze frame stored"));
					else
					{
						rows.Add(new StyledStringElement("Trouble Code", TroubleCode.Decode(cause[3], cause[4])));
						foreach (var pid in pids)
						{
							var answer = query(pid.Code);
							// Skip(3) drops the 42, PID and frame bytes, so Decode gets only the
							// data.
							if (answer != null) rows.Add(new StyledStringElement(pid.Name, PIDGridViewCell.FormatValue(pid, pid.Decode(answer.Skip(3).ToArray()), UnitsPreferencesHandlers.UnitSystem)));
						}
					}
				}
				catch (Exception e)
				{
					rows.Add(new StyledStringElement("Could not read the freeze frame: " + e.Message));
				}
				UpdateControls(() => frame.AddAll(rows));
			});
		}

		/// <summary>
		/// The answer (42 pid 00 data) to a PID of frame 0, or null when there is none.
		/// </summary>
		private static byte[] query(int pid)
		{
			try
			{
				// For PID 0x0C the request is "020C00"; only a line starting 42 0C counts.
				var answer = OBD2Device.Current.Query(string.Format("02{0:X2}00", pid)).FirstOrDefault(l => l.Bytes.Length > 3 && l.Bytes[0] == 0x42 && l.Bytes[1] == pid);
				return answer == null ? null : answer.Bytes;
			}
			catch (ObdAnswerException) { return null; }
		}
	}
}
