namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// In-app purchase receipt status
    /// </summary>
    public enum InAppPurchaseReceiptStatus
    {
        /// <summary>
        /// The values rise as each receipt check passes.
        /// </summary>
        Unknown = 0,
        ReceiptExists = 1,
        SignatureValid = 2,
        BundleIdentifierValid = 3,
        BundleVersionValid = 4,
        Sha1HashValid = 5,

        /// <summary>
        /// Outcomes beside the checks: the receipt failed verification, or a refresh failed or succeeded.
        /// </summary>
        VerificationFailed = 6,
        RefreshFailed = 7,
        RefreshSucceeded = 8
    }
}
