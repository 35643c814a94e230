namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Receipt verifier.
    /// </summary>
    public interface IReceiptVerifier
    {
        /// <summary>
        /// Verifies the receipt is valid.
        /// </summary>
        void VerifyReceipt();

        /// <summary>
        /// Gets a fresh receipt and verifies it; then calls onSuccess, or onError if the receipt could not be had.
        /// </summary>
        void DownloadReceipt(System.Action onSuccess, System.Action<System.Exception> onError);

        /// <summary>
        /// The purchases of the last receipt that passed verification.
        /// </summary>
        System.Collections.Generic.IEnumerable<InAppPurchase> RestoredPurchases { get; }
    }
}
