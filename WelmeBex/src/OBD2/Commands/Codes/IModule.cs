namespace WelmeBex.OBD2.Commands.Codes
{
	/// <summary>
	/// A module of the vehicle whose trouble codes can be scanned.
	/// </summary>
	public interface IModule
	{
		string Name { get; }
	}
}
