namespace WelmeBex.Mobile.Applications.Diagnostics
{
    /// <summary>
    /// The sections of the diagnostic report.
    /// </summary>
    enum DiagnosticItem
    {
        MonitorStatus,
        TroubleCodes,
        FreezeFrame,
        Service05,
        Service06,
        Service09,
        PidResults
    }
}
