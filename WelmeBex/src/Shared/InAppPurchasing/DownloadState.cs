/*
 * Enumerates the stages of an in-app purchase content download, including pause, failure and a
 * cancel that is started before it completes.
 */
namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Download state.
    /// </summary>
    [NineRays.Obfuscator.Obfuscate]
    public enum DownloadState
    {
        Waiting,
        Active,
        Paused,
        Completed,
        Failed,
        CancelStarted,
        Canceled
    };
}
