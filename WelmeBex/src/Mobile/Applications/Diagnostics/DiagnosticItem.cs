namespace WelmeBex.Mobile.Applications.Diagnostics
{
    /// <summary>
    /// The sections of the diagnostic report; items past VehicleSection belong to vehicle sections.
    /// </summary>
    enum DiagnosticItemType
    {
        MonitorStatus,
        TroubleCodes,
        FreezeFrame,
        Service05,
        Service06,
        Service09,
        PidResults,
        VehicleSection
    }

    /// <summary>
    /// One item of the report: its section and, for a vehicle section, the check with its checksums.
    /// </summary>
    class DiagnosticItem
    {
        public const DiagnosticItemType VehicleSection = DiagnosticItemType.VehicleSection;
        public static readonly string[] Names = { "Monitor Status", "Trouble Codes", "Freeze Frame", "Oxygen Sensor Tests", "On-Board Tests", "Vehicle Information", "PID Results" };

        public DiagnosticItem(DiagnosticItemType itemType) { ItemType = itemType; }

        public DiagnosticItemType ItemType { get; private set; }
        public string Check { get; set; }
        public string ChecksumForRange { get; set; }
        public string ActualChecksum { get; set; }
    }
}
