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
    }
}
