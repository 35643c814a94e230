using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Set of static methods to provide device serial interface options.
	/// </summary>
	internal static class SupportedCommunicationTypesHelper
	{
		/// <summary>
		/// Gets a reference to supported interface communication types.
		/// </summary>
		/// <value>The communication types.</value>
		public static InterfaceCommunicationType[] CommunicationTypes
		{
			// The interface connection types this platform offers the user when choosing an
			// adapter.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		} = { InterfaceCommunicationType.TcpIp, InterfaceCommunicationType.ExternalAccessory, InterfaceCommunicationType.Bluetooth, InterfaceCommunicationType.Vinli };
	}
}
