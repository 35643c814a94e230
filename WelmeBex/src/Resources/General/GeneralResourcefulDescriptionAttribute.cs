using System.ComponentModel;

namespace WelmeBex.Resources.General
{
	/// <summary>
	/// Describes an enum value with the text of a string key.
	/// </summary>
	public sealed class GeneralResourcefulDescriptionAttribute : DescriptionAttribute
	{
		public GeneralResourcefulDescriptionAttribute(string key) : base(key) { }
	}
}
