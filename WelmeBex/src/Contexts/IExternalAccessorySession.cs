namespace WelmeBex.Contexts
{
	/// <summary>
	/// A session with an adapter on the External Accessory framework.
	/// </summary>
	public interface IExternalAccessorySession
	{
	}
}
