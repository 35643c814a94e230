using MonoTouch.Dialog;
using WelmeBex.OBD2;
using UIKit;
using CoreGraphics;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Extensions;
using WelmeBex.OBD2.Commands.Codes;
using ModuleDictionaryEntry = MonoTouch.Dialog.Section;

namespace WelmeBex.Mobile.Applications
{
	public class TroubleCodesView : ScanToolConnectionUIViewController
	{
		private class CodeModulesOptionsHelper
		{
			/// <summary>
			/// Switch row tied to one module, turning that module on or off for the code scan.
			/// </summary>
			private class EnhancedModuleBooleanElement : StyledBooleanElement
			{
				public IModule Module { get; private set; }

			}
		}
	}
}
