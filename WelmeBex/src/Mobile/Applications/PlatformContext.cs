namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// What a gauge needs from the platform to build its view; iOS needs nothing.
    /// </summary>
    internal class PlatformContext
    {
    }
}
