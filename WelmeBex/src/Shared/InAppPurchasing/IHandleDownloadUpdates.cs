namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Implement this interface if you would like to receive notifications of
    /// download progress.
    /// </summary>
    interface IHandleDownloadUpdates
    {
        /// <summary>
        /// A download has been started.
        /// </summary>
        void OnDownloadStarted(IDownloadInfo downloadInfo);

        /// <summary>
        /// A download has have progressed.
        /// </summary>
        /// <param name="downloadInfo">Download info.</param>
        void OnDownloadUpdated(IDownloadInfo downloadInfo);
    }
}
