using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// What is the communication mode?
    /// </summary>
    enum ConnectionMode
    {
        /// <summary>
        /// Manual is 0, so it is the default when the value is unset.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.SA_ID_675_Manual)]
        Manual = 0,
        [GeneralResourcefulDescription(StringsKeys.SA_ID_240_Automatic)]
        Automatic = 1
    }
}
