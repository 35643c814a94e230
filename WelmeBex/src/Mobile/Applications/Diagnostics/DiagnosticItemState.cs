namespace WelmeBex.Mobile.Applications.Diagnostics
{
    /// <summary>
    /// The state of a report item, matching the report status images (the view names them by its
    /// own steps: pending, checking, error, completed).
    /// </summary>
    enum DiagnosticItemState
    {
        Unknown,
        NotAvailable,
        InProgress,
        Available,
        NotSupported,
        InfoRequested,
        Pending = Unknown, Checking = InProgress, Error = NotAvailable, Completed = Available
    }
}
