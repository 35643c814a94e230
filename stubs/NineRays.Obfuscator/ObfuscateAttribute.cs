// Stand-in for the obfuscator's attribute that marks a type for renaming; nothing is renamed here.
using System;

namespace NineRays.Obfuscator
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ObfuscateAttribute : Attribute { }
}
