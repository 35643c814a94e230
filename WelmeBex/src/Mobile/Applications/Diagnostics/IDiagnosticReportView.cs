/*
 * Report view contract that sets an item's state, either alone or together with data to show.
 */
namespace WelmeBex.Mobile.Applications.Diagnostics
{
    interface IDiagnosticReportView
    {
        void SetItemData(DiagnosticItem item, DiagnosticItemState state, object itemData);
        void SetItemState(DiagnosticItem item, DiagnosticItemState itemState);
    }
}
