/*
 * Contract for objects that expose their panel layout location.
 */
namespace WelmeBex.Mobile.Applications
{
    interface IPanelLayoutLocation
    {
        PanelLayoutLocation Location { get; }
    }
}
