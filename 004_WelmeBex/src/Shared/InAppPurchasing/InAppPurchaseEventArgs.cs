using System;

namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// In app purchase product identifier event arguments.
    /// </summary>
    internal class InAppPurchaseProductIdentifierEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        internal string ProductIdentifier { get; private set; }
        
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        internal InAppPurchaseProductIdentifierEventArgs(string productIdentifier)
        {
            // The setter is private, so the identifier is fixed once the args are built.
            this.ProductIdentifier = productIdentifier;
        }           
    }

    /// <summary>
    /// In app purchase notification event arguments.
    /// </summary>
    internal class InAppPurchaseDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the download info.
        /// </summary>
        /// <value>The download info.</value>
        internal IDownloadInfo DownloadInfo { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WelmeBex.Shared.InAppPurchasing.InAppPurchaseDownloadEventArgs"/> class.
        /// </summary>
        /// <param name="downloadInfo">Download info.</param>
        internal InAppPurchaseDownloadEventArgs(IDownloadInfo downloadInfo)
        {
            // The setter is public here, so handlers may replace the download info after
            // construction.
            this.DownloadInfo = downloadInfo;
        }
    }
}
