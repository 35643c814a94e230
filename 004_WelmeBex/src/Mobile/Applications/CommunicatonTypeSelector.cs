using System;

using MonoTouch.Dialog;

using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// Records which close action the user chose, so the presenter can read the result after
    /// dismissal.
    /// </summary>
    public class CommunicatonTypeSelector : UIButtonDialogViewController
    {
        #region Properties

        public InterfaceCommunicationType SelectedCommunicationType {
            get;
            private set;
        }

        public Boolean ShouldConnectOnClosing {
            get;
            private set;
        }

        public Boolean ShouldShowHelpOnClosing {
            get;
            private set;
        }

        #endregion

        #region Methods

        void CreateRoot()
        {
            var section = new Section("Button 1") { 
                new UIButtonStringElement("String Element 1", ConnectButton_TouchUpInside)
            };

            Root.Add(section);
        }

        #endregion

        #region Event Handler

        void ConnectButton_TouchUpInside(Object sender, EventArgs e)
        {
            // Dismissal is queued on the main thread while the flags are set straight away, so
            // they are already set before the dismissal runs.
            this.InvokeOnMainThread(() => this.DismissViewController(true, null));

            // Each handler sets both flags, so at most one of connect and help is true after
            // closing.
            ShouldConnectOnClosing = true;
            ShouldShowHelpOnClosing = false;
        }

        void CancelButton_TouchUpInside(Object sender, EventArgs e)
        {
            this.InvokeOnMainThread(() => this.DismissViewController(true, null));

            ShouldConnectOnClosing = false;
            ShouldShowHelpOnClosing = false;
        }

        void HelpButton_TouchUpInside(Object sender, EventArgs e)
        {
            this.InvokeOnMainThread(() => this.DismissViewController(true, null));

            ShouldConnectOnClosing = false;
            ShouldShowHelpOnClosing = true;
        }

        #endregion
    }
}
