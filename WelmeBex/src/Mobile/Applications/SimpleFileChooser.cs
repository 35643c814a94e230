/*
 * Keeps the file names passed to its constructor, next to a radio group field and a get-only
 * SelectedFile.
 */
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public class SimpleFileChooser
	{
		RadioGroup radioGroup;
		string[] files;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SimpleFileChooser (string[] files)
		{
			// Stores the caller's array reference itself, so later changes to that array show
			// here.
			this.files = files;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void create ()
		{
		}

		public string SelectedFile { get; }
	}
}
