namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Download manager.
    /// </summary>
    public interface IDownloadManager
    {
        /// <summary>
        /// Starts the download.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        void StartDownload(string productIdentifier);

        /// <summary>
        /// Resumes the download.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        void ResumeDownload(string productIdentifier);

        /// <summary>
        /// Pauses the download.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        void PauseDownload(string productIdentifier);

        /// <summary>
        /// The downloads under way, by product identifier.
        /// </summary>
        System.Collections.Generic.IDictionary<string, InAppDownload> ActiveDownloads { get; }
    }
}
