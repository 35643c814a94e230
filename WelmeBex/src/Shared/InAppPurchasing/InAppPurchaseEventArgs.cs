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
        /// Gets the purchase that was completed, if any.
        /// </summary>
        internal InAppPurchase Purchase { get; private set; }
        
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        internal InAppPurchaseProductIdentifierEventArgs(string productIdentifier, InAppPurchase purchase = null)
        {
            // The setter is private, so the identifier is fixed once the args are built.
            this.ProductIdentifier = productIdentifier;
            this.Purchase = purchase;
        }           
    }

    /// <summary>
    /// In app purchase notification event arguments.
    /// </summary>
    internal class InAppPurchaseDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the identifier of the product whose content is downloaded.
        /// </summary>
        internal string ProductIdentifier { get; set; }

        /// <summary>
        /// Gets the download.
        /// </summary>
        internal InAppDownload Download { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WelmeBex.Shared.InAppPurchasing.InAppPurchaseDownloadEventArgs"/> class.
        /// </summary>
        internal InAppPurchaseDownloadEventArgs(string productIdentifier, InAppDownload download)
        {
            // The setters are internal here, so handlers may replace the values after
            // construction.
            this.ProductIdentifier = productIdentifier;
            this.Download = download;
        }
    }
}
