using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The running application, which holds the application kinds' singletons.
	/// </summary>
	public class Application
	{
		public static Application Singleton { get; } = new Application();

		public T GetSingleton<T>() where T : VehicleApp, new() => VehicleApp.GetSingleton<T>();
	}
}
