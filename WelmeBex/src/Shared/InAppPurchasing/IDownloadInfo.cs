namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Download information for an in-app purchase.
    /// </summary>
    interface IDownloadInfo
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        string ErrorMessage { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="WelmeBex.Shared.InAppPurchasing.IDownloadInfo"/> supports pause.
        /// </summary>
        /// <value><c>true</c> if supports pause; otherwise, <c>false</c>.</value>
        bool SupportsPause { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        DownloadState State { get; }

        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductIdentifier { get; }

        /// <summary>
        /// Gets the formatted download status string.
        /// </summary>
        /// <value>The formatted download status string.</value>
        string FormattedDownloadStatusString { get; }

        /// <summary>
        /// Gets the download percentage.
        /// </summary>
        /// <value>The download percentage.</value>
        float DownloadPercentage { get; }

        long ContentLength { get; }

        /// <summary>
        /// Stops the download.
        /// </summary>
        void StopDownload();
    }
}
