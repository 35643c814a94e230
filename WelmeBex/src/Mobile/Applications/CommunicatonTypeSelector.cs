/*
 * Shows the supported interface communication types as radio choices, with Connect, Cancel and
 * Help buttons underneath. The choice starts from the current settings value, and each radio's
 * OnSelected handler replaces it. Each button asks the main thread to dismiss the controller and
 * then sets two flags that, with SelectedCommunicationType, tell the caller what to do once the
 * dialog has closed.
 */
using System;

using MonoTouch.Dialog;

using WelmeBex.OBD2;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.Utilities;

namespace WelmeBex.Mobile.Applications
{
    public class CommunicatonTypeSelector : UIButtonDialogViewController
    {
        #region Properties

        /// <summary>
        /// Starts as the type stored in settings and is replaced by whichever radio the user taps.
        /// Nothing in this class writes it back to settings.
        /// </summary>
        public InterfaceCommunicationType SelectedCommunicationType {
            get;
            private set;
        }

        /// <summary>
        /// Set to true only by the Connect button. Cancel and Help set it to false.
        /// </summary>
        public Boolean ShouldConnectOnClosing {
            get;
            private set;
        }

        /// <summary>
        /// Set to true only by the Help button. Connect and Cancel set it to false.
        /// </summary>
        public Boolean ShouldShowHelpOnClosing {
            get;
            private set;
        }

        #endregion

        #region Methods

        public CommunicatonTypeSelector()
        {
            CreateRoot();
        }

        void CreateRoot()
        {
            // The current type is selected; choosing another one is the selection to apply.
            var types = SupportedCommunicationTypesHelper.CommunicationTypes;
            SelectedCommunicationType = ApplicationMain.SettingsManager.Current.InterfaceCommunicationType;
            // Array.IndexOf returns -1 when the stored type is not in the supported list, which
            // matches no radio. PopOnRadioSelection is false so that a tap does not leave the
            // screen and the action buttons stay reachable.
            Root = new RootElement("Interface", new RadioGroup(Array.IndexOf(types, SelectedCommunicationType))) { PopOnRadioSelection = false };
            var typeSection = new Section("Interface");
            foreach (var type in types)
            {
                var radio = new RadioElement(type.ToString());
                // The foreach variable is a fresh variable on each pass, so each radio's handler
                // assigns its own type and not the last one in the list.
                radio.OnSelected += (sender, e) => SelectedCommunicationType = type;
                typeSection.Add(radio);
            }
            Root.Add(typeSection);
            var section = new Section { 
                new UIButtonStringElement(Constants.Strings.Connect, ConnectButton_TouchUpInside),
                new UIButtonStringElement(Constants.Strings.Cancel, CancelButton_TouchUpInside),
                new UIButtonStringElement(Constants.Strings.Help, HelpButton_TouchUpInside)
            };

            Root.Add(section);
        }

        #endregion

        #region Event Handler

        void ConnectButton_TouchUpInside(Object sender, EventArgs e)
        {
            this.InvokeOnMainThread(() => this.DismissViewController(true, null));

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
