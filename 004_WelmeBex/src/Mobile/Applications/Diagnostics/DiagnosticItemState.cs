namespace WelmeBex.Mobile.Applications.Diagnostics
{
    /// <summary>
    /// The state of a report item, matching the report status images.
    /// </summary>
    enum DiagnosticItemState
    {
        Unknown,
        NotAvailable,
        InProgress,
        Available,
        NotSupported
    }
}
