using System;
using System.Collections.Generic;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Converter for int preferences: the default, how the live value is read, and what runs when
	/// a value is set.
	/// </summary>
	internal class Int32PreferenceConverter
	{
		protected int NsDefaultValue;

		protected Func<int> GetIntFunc;

		private readonly List<Action<int>> actionItems = new List<Action<int>>();

		public void AddActionItem(Action<int> action)
		{
			actionItems.Add(action);
		}

		public int Value
		{
			get { return GetIntFunc == null ? NsDefaultValue : GetIntFunc(); }
			set { actionItems.ForEach(a => a(value)); }
		}
	}
}
