/*
 * Generic holder of a private boolean row type that carries an option value of its own type
 * parameter.
 */
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Extensions;

namespace WelmeBex.Mobile.Applications
{
	public class MultipleOptionChooser<T>
	{
		private class TBooleanElement<TT> : StyledBooleanElement
		{
			public TT Option { get; private set; }
		}
	}
}
