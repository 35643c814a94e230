/*
 * Keeps a list of options, with optional titles and an initial choice, next to a radio group and
 * get-only selection properties.
 */
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public class SimpleOptionChooser
	{
		RadioGroup radioGroup;
		string[] options;
		string sectionTitle;
		string dialogTitle;
		string initialSelectedOption;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SimpleOptionChooser (string[] options, string sectionTitle = null, string dialogTitle = null, string selectedOption = null)
		{
			this.options = options;
			this.sectionTitle = sectionTitle;
			this.dialogTitle = dialogTitle;
			// The selected option is stored under a separate name, apart from the current
			// selection properties.
			this.initialSelectedOption = selectedOption;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void create ()
		{
		}

		public string SelectedOption { get; }

		public int SelectedOptionIndex { get; }
	}
}
