/*
 * Connects to a Vinli device by presenting a login screen, and lets a caller block until the
 * device connects or the attempt ends. BeginConnectToAdapter creates connectEvent and shows the
 * login on the main thread, and WaitForConnect blocks on that event. A successful login builds a
 * device manager and observer, whose connect and disconnect callbacks update IsSessionActive and
 * release the waiter. A failed login, or the login screen going away before a new session exists,
 * also releases it. Every release and the timeout cleanup run under lock(this) and set
 * connectEvent to null, so each pending connect is released at most once.
 */
using System;
using System.Threading;
using JaldeVel;
using Foundation;
using UIKit;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Contexts;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
    public class VinliAdapterHelper : VLLoginViewControllerDelegate
    {
        #region Fields
        /// <summary>
        /// Used by Initialize and by each new VNLDeviceObserver.
        /// </summary>
        private static readonly string ClientID = "YOUR_VINLI_CLIENT_ID";
        private VNLDeviceManager deviceManager = null;
        /// <summary>
        /// Replaced on each login; callbacks compare against it to tell whether they belong to the
        /// current session.
        /// </summary>
        private VNLDeviceObserver deviceObserver = null;
        private static readonly string RedirectUri = "exampleapp://oauth/callback";
        /// <summary>
        /// Used both as the keychain key under which the access token is stored and as the input to
        /// VinliSession.AddConnectionKey for the login's initial keychain values.
        /// </summary>
        private static readonly string KeyChainAccessTokenKey = "26bddc27-df69-4a35-a7ea-9493155ae360";
        /// <summary>
        /// While set, a device disconnect shows no alert.
        /// </summary>
        private bool deviceObserverResetInProgress = false;
        private ManualResetEvent connectEvent;
        #endregion

        #region Constructors
        /// <summary>
        /// Created when the type initializes, so the app has a single helper.
        /// </summary>
        static VinliAdapterHelper _instance = new VinliAdapterHelper();
        public static VinliAdapterHelper Instance {
            get {
                return _instance;
            }
        }
        #endregion

        #region Instance Properties
        /// <summary>
        /// Set by the observer's connect and disconnect callbacks.
        /// </summary>
        public bool IsSessionActive { get; private set; }
        #endregion

        #region VLLoginViewControllerDelegate Methods
        /// <summary>
        /// Both login outcomes go to loginWithCompletionHandler; a session that arrives without an
        /// error builds the device session.
        /// </summary>
        public override void DidLoginWithSession(VLLoginViewController loginController, VLSession session)
        {
            loginWithCompletionHandler(session, null);
        }

        public override void DidFailToLoginWithError(VLLoginViewController loginController, NSError error)
        {
            loginWithCompletionHandler(null, error);
        }
        #endregion Methods

        #region Private Methods
        internal static void Initialize()
        {
            VNLDeviceManager.InitializeWithClientId(ClientID);
        }

        public void BeginConnectToAdapter()
        {
            connectEvent = new ManualResetEvent(false);
            // The login is presented on the main thread, as UIKit requires.
            InvokeOnMainThread(showUserLogin);
        }

		private void showUserLogin()
		{
			var configuration = VLConfiguration.DefaultConfiguration;
			configuration.RedirectUriScheme = VinliAdapterHelper.RedirectUri;
			configuration.UseKeychain = true;
			// The keychain starts with VLConfiguration.AccessTokenKey set to the string that
			// VinliSession.AddConnectionKey returns for KeyChainAccessTokenKey.
			configuration.UserKeychainInitialValues = NSDictionary.FromObjectAndKey(
				new NSString(WelmeBex.OBD2.VinliSession.AddConnectionKey(KeyChainAccessTokenKey)),
				VLConfiguration.AccessTokenKey
			);
			var loginViewController = VLLoginViewController.Alloc().InitWithConfiguration(configuration);
			loginViewController.Delegate = this;
			// A disappearance of the login navigation controller with no new device session releases
			// a waiting connect. This covers the user closing it without logging in; after a login,
			// the device's connection or its failure releases it.
			var observer = deviceObserver;
			var loginNavigationController = new CustomNavigationController(loginViewController, () => { if (deviceObserver == observer) signalMutexSafe(); });
			UIViewController mainView = UIApplication.SharedApplication.KeyWindow.RootViewController;
			// The login is presented, without animation, only when the root controller has nothing
			// presented on it.
			if (mainView.PresentedViewController == null)
			{
				mainView.PresentViewController(loginNavigationController, false, null);
			}
		}

        /// <summary>
        /// Blocks for up to timeout milliseconds (two minutes by default); IsSessionActive tells
        /// whether the device connected. With no pending event it returns at once.
        /// </summary>
        public void WaitForConnect(int timeout = 120000)
        {
            connectEvent?.WaitOne(timeout);
            disposeConnectEventIfTimeout();
        }

        /// <summary>
        /// After a timeout the event is still held and gets disposed here; after a release it is
        /// already null.
        /// </summary>
        private void disposeConnectEventIfTimeout()
        {
            lock (this)
            if (connectEvent != null)
            {
                connectEvent.WaitOne(millisecondsTimeout: 1);
                connectEvent.Dispose();
                connectEvent = null;
            }
        }

        /// <summary>
        /// A user cancel returns without releasing the waiter and leaves that to the login screen's
        /// disappearance; any other error releases it at once.
        /// </summary>
        private void loginWithCompletionHandler(VLSession session, NSError error)
        {
            if (error != null)
            {
                if ((error.Domain == VLConstants.ErrorDomain) && (error.Code == VLConstants.UserCancelledErrorCode))
                {
                    return;
                }
                signalMutexSafe();
            }
            else
            {
                createNewDeviceManagerSession(session, true);
            }
        }

        void createNewDeviceManagerSession(VLSession session, bool storeAccessToken)
        {
            // storeAccessToken is true on the login path, which saves the token under
            // KeyChainAccessTokenKey.
            deviceManager = VNLDeviceManager.DeviceManagerWithSession(session);
            deviceManager.RedirectUriScheme = VinliAdapterHelper.RedirectUri;
            if (storeAccessToken)
            {
                deviceManager.stm_storeAccessTokenInKeychain(true, KeyChainAccessTokenKey);
            }
            // observer keeps this session's observer, so the disconnect callback can tell it apart
            // from a later one.
            var observer = deviceObserver = new VNLDeviceObserver(VinliAdapterHelper.ClientID);
            deviceObserver.OnConnected += () =>
                {
                    Console.WriteLine("OnConnected:");
                    IsSessionActive = true;
                    signalMutexSafe();
                };
            deviceObserver.OnDisconnected += () =>
                {
                    Console.WriteLine("OnDisconnected:");
                    // A device of an earlier session is no longer this helper's concern.
                    if (observer != deviceObserver)
                        return;
                    // Read before the hop to the main thread, so the alert reflects the state at
                    // the moment of the disconnect.
                    bool hasScanToolStartedOrSavedData = 
						(MainApplicationActivity.ScanTool.State == ScanToolStateMachine.ScanToolState.Started ||
							ScanToolData.HasData);
                    IsSessionActive = false;

                    if (!deviceObserverResetInProgress)
                    {
                        InvokeOnMainThread(() =>
                            {
                            if (hasScanToolStartedOrSavedData)
                            {
										var alert = UIAlertController.Create("Error", "Connection is offline", UIAlertControllerStyle.Alert);
										alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
										MainApplicationActivity.GetCurrentViewController().PresentViewController(alert, true, null);
                            }
                            else
                            {
                                    var alert = UIAlertController.Create("Error", "Connection is offline", UIAlertControllerStyle.Alert);
                                    alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
                                    MainApplicationActivity.GetCurrentViewController().PresentViewController(alert, true, null);
                            }
                            });
                    }
                    // A disconnect during a pending connect releases the waiter; signalMutexSafe
                    // checks the event again under the lock.
                    if (connectEvent != null)
                    {
                        signalMutexSafe();
                    }
                };
            // Constructing the session wires the manager and observer.
            new VinliSession(deviceManager,deviceObserver); //needed for initialization
        }

        private void signalMutexSafe()
        {
            // Needed because the event is nulled after the first signal or a timeout. signalMutex
            // itself does not check for null. The lock keeps the check and the signal together
            // against the other threads that signal or dispose.
            lock (this)
            if (connectEvent != null)
            {
                signalMutex();
            }
        }

        /// <summary>
        /// Callers must hold the lock and have seen that connectEvent is not null. Close disposes
        /// the event, and setting it to null stops a second signal.
        /// </summary>
        private void signalMutex()
        {
            connectEvent.Set();
            connectEvent.Close();
            connectEvent = null;
        }

        private class CustomNavigationController : UINavigationController
        {
            Action onDismissed;

            public CustomNavigationController(UIViewController rootViewController, Action onDismissed) : base (rootViewController)
            {
                this.onDismissed = onDismissed;
            }

            /// <summary>
            /// Runs the callback each time the controller disappears, before the base handling.
            /// </summary>
            public override void ViewDidDisappear(bool animated)
            {
                onDismissed?.Invoke();
                base.ViewDidDisappear(animated);
            }
		}
		#endregion
    }
}
