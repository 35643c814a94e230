// Stand-in for the adapter SDK's accessory (namespace AutomaticAdapter): the certificate it presents once it is authorised.
using Foundation;

namespace AutomaticAdapter
{
	public class ALAccessory : NSObject
	{
		public static ALAccessory SharedALAccessory { get; } = new ALAccessory();
		public string CertificateIssuer { get; set; }
		public NSDate CertificateExpiration { get; set; }
	}
}
