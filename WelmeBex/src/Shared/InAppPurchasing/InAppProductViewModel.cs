/*
 * Wraps one InAppProduct for display, together with its download info and its supported vehicle
 * list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal partial class InAppProductViewModel
	{
		#region Fields

		IDownloadInfo downloadInfo;
		InAppProduct inAppProduct;
		List<string> supportedVehicles;

		#endregion

		#region Properties

		internal IDownloadInfo DownloadInfo
		{
			get { return this.downloadInfo; }
			// Also passes the value on to the wrapped product, so both hold the same download
			// info. If InAppProduct is null, only this field changes.
			set
			{
				this.downloadInfo = value;

				if (this.InAppProduct != null)
				{
					this.InAppProduct.DownloadInfo = value;
				}
			}
		}

		internal InAppProduct InAppProduct
		{
			get { return this.inAppProduct; }
			private set { this.inAppProduct = value; }
		}

		internal List<string> SupportedVehicles
		{
			set { this.supportedVehicles = value; }
		}

		#endregion

		#region Public Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InAppProductViewModel(InAppProduct product)
		{
			this.InAppProduct = product;
		}

		#endregion
	}
}
