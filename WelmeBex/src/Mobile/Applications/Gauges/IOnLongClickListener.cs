namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// IOnLongClickListener. 
    /// </summary>
    interface IOnLongClickListener
    {
        /// <summary>
        /// Called when View.OnLongClick is called.
        /// </summary>
        void OnLongClick(UIKit.UIView view);
    }
}
