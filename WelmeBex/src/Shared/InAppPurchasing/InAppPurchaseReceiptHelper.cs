using System;
using System.Collections.Generic;
using Foundation;
using InAppReceiptVerification;
using StoreKit;
using UIKit;
using WelmeBex.Shared;
using System.Security.Cryptography;

namespace WelmeBex.Shared.InAppPurchasing
{
    public partial class InAppPurchaseReceiptHelper : SKRequestDelegate, IReceiptVerifier
    {
        #region Consts and Read only fields
        /// <summary>
        /// The standard WelmeBex Bundle Identifier that we should be verifying against
        /// </summary>
        public static readonly string BundleIdentifier = "com.example.bundle";

        /// <summary>
        /// Length in bytes of a SHA-1 digest, which is 160 bits.
        /// </summary>
        private const int Sha1HashLength = 20;
        #endregion

        #region Members
        /// <summary>
        /// A reference to the SKReceiptRefreshRequest Object that can retrieve an updated
        /// receipt if the InAppReceiptVerifierAndParser determines that the receipt is invalid
        /// </summary>
        protected SKReceiptRefreshRequest receiptRefreshRequest;

        /// <summary>
        /// Keeps track of the object that will be initialized once
        /// </summary>
        private static InAppPurchaseReceiptHelper instance = new InAppPurchaseReceiptHelper();
        #endregion

        /// <summary>
        /// The constructor is protected so that only the singleton instance is created
        /// </summary>
        protected InAppPurchaseReceiptHelper()
        {
        }

        #region Public Interface
        /// <summary>
        /// Returns the singleton instance of the InAppPurchaseReceiptHelper
        /// </summary>
        public static InAppPurchaseReceiptHelper Instance
        {
            // The single instance is built when the type is first used, so every caller shares the
            // same status, purchases and event subscriptions.
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Helpful property that will return if the receipt is valid or not with a single flag
        /// </summary>
        public bool IsReceiptValid
        {
            get
            {
                // Only a receipt that passed every check, the last being the SHA-1 hash, counts as
                // valid; RefreshSucceeded, RefreshFailed and VerificationFailed all give false.
                return ReceiptStatus == InAppPurchaseReceiptStatus.Sha1HashValid;
            }
        }

        #region Private Members
        /// <summary>
        /// Holds the current InAppPurchase receipt status.
        /// specifiied by the InAppReceiptVerifierAndParser parser.
        /// </summary>
        private InAppPurchaseReceiptStatus status;

        /// <summary>
        /// The list of the current receipt's purchases. These
        /// will only be available after a successful receipt verification.
        /// </summary>
        private List<InAppPurchase> receiptPurchases;
        #endregion

        /// <summary>
        /// This property will return the ReceiptStatus.  Things like the
        /// In App Purchase receipt being invalid, unsigned, etc.
        /// </summary>
        public InAppPurchaseReceiptStatus ReceiptStatus
        {
            get
            {
                return status;
            }
            // Protected so that only this class and its subclasses change the status; callers read
            // it and listen to the events.
            protected set
            {
                // Set the value
                status = value;
            }
        }

        /// <summary>
        /// This property stores the list of the current receipt's purchases. Note that these will only be available after a successful receipt verification.
        /// </summary>
        public List<InAppPurchase> ReceiptPurchases
        {
            get
            {
                return receiptPurchases;
            }
            protected set
            {
                receiptPurchases = value;
            }
        }


        /// <summary>
        ///  This method calls inn InAppPurchaseReceiptHelper to verify the receipt.  The result will be sent
        /// through the ReceiptVerified event.
        /// </summary>
        public void VerifyReceipt()
        {
            try
            {
                // The parser is bound to this bundle identifier, the two listed version strings
                // and the version of the assembly that holds InAppPurchase.
                InAppReceiptVerifierAndParser inAppReceiverVerifierAndParser = new InAppReceiptVerifierAndParser(BundleIdentifier, new string[] { "1.0", "3.0" }, new InAppPurchase().AssemblyVersion);
                // Verify may refresh the receipt itself, and in that case no purchases are listed
                // and ReceiptVerified is not raised from here.
                inAppReceiverVerifierAndParser.Verify();
                // Stored before the purchases are read, so a device hash mismatch below can still
                // replace it with VerificationFailed.
                ReceiptStatus = (InAppPurchaseReceiptStatus)inAppReceiverVerifierAndParser.Status;

                retrieveInAppPurchasesFromParser(inAppReceiverVerifierAndParser);
            }
            catch (WelmeBexException techException)
            {
                // We ensure that any underlying exception is logged using our Logger
                techException.Log();

                // We also log any underlying exception just so we get a snapshot of the environment at this point
                if (techException.InnerException != null)
                {
                    techException.InnerException.Log();
                }
                // Every failure path sets VerificationFailed and still raises ReceiptVerified, so
                // listeners hear back whether or not verification worked.
                ReceiptStatus = InAppPurchaseReceiptStatus.VerificationFailed;
                OnReceiptVerified(EventArgs.Empty);
            }
            catch (Exception exception)
            {
                // We ensure that any underlying exception is logged using our Logger
                exception.Log();

                // Same outcome for any exception that is not a WelmeBexException. This catch has
                // to stay after the more specific one, or the code does not compile.
                ReceiptStatus = InAppPurchaseReceiptStatus.VerificationFailed;
                OnReceiptVerified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This method is a private utility method to retieve the list of the in app purchases from the 
        /// receipt
        /// </summary>
        /// <param name="inAppReceiverVerifierAndParser">This is the InAppReceiptVerifierAndParser object that we want
        /// to retrieve results from</param>
        private void retrieveInAppPurchasesFromParser(InAppReceiptVerifierAndParser inAppReceiverVerifierAndParser)
        {
            // NOTE: INAPPPURCHASES might be null because the Verify call can auto refresh the receipt.
            // and send it to the ReceiptFinishedRequest - so at that point in time, we must only report the 
            // result when Receipt Finished Request is called;
            if (inAppReceiverVerifierAndParser.InAppPurchases != null)
            {
                // A fresh list replaces any purchases left from an earlier verification.
                receiptPurchases = new List<InAppPurchase>();

                // Do validation
                Byte[] hashedGUID = inAppReceiverVerifierAndParser.ComputeSHA1HashOfString(inAppReceiverVerifierAndParser.DeviceIdentifier);
                // The receipt carries a SHA-1 hash tied to the device, and the hash computed above
                // from DeviceIdentifier has to match it.
                Byte[] hashFromReceipt = inAppReceiverVerifierAndParser.GUIDHashInReceipt;

                // If not the same, there is a problem -aka- security error
                if (!ByteArrayCompare(hashedGUID, hashFromReceipt))
                {
                    // Only the status changes here. The purchases are still copied and
                    // ReceiptVerified still fires, so listeners should check IsReceiptValid rather
                    // than the list.
                    ReceiptStatus = InAppPurchaseReceiptStatus.VerificationFailed;
                }

                // Each parser record is copied field by field into the app's own InAppPurchase
                // type, so callers never hold parser objects.
                foreach (Parser.InAppPurchase purchase in inAppReceiverVerifierAndParser.InAppPurchases)
                {
                    receiptPurchases.Add(new InAppPurchase
                    {
                        ProductID = purchase.ProductIdentifier,
                        PurchaseDate = purchase.PurchaseDate,
                        TransactionID = purchase.TransactionIdentifier,
                        OriginalTransactionID = purchase.OriginalTransactionIdentifier,
                        OriginalPurchaseDate = purchase.OriginalPurchaseDate,
                        ExpiresDate = purchase.ExpiresDate,
                        AppItemId = purchase.AppItemId,
                        Quantity = purchase.QuantityPurchased,
                        ExternalVersionId = purchase.ExternalVersionId,
                        WebOrderLineItemId = purchase.WebOrderLineItemId,
                        IsTrialPeriod = purchase.IsTrialPeriod,
                        IsInIntroOfferPeriod = purchase.IsInIntroOfferPeriod,
                        SubscriptionExpirationIntent = purchase.SubscriptionExpirationIntent
                    });
                }
                // Raised once, after the whole list is built, even when the receipt holds no
                // purchases.
                OnReceiptVerified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Refresh the receipt.  This will launch the auth user screen.
        /// </summary>
        public void RefreshReceipt()
        {
            // A new request with no receipt properties is made on every call, and the field holds
            // it while it runs.
            receiptRefreshRequest = new SKReceiptRefreshRequest(null);
            // Sends the outcome to RequestFailed and RequestFinished below.
            receiptRefreshRequest.Delegate = this;
            // Returns at once; the result arrives only through the delegate methods.
            receiptRefreshRequest.Start();
        }

        /// <summary>
        /// The <see cref="RequestFailed" /> delegate message will be sent when an error has occurred while communicating with the OPPS storefront, or when the SKReceiptRefreshRequest encountered an error during processing. Use the error parameter's localizedDescription message to get a textual representation of what happened that is suitable for display to the user. You should perform UI-related tasks from this delegate method.
        /// https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Protocols/SKRequestDelegate_Protocol/Reference/Reference.html#//apple_ref/occ/intfm/SKRequestDelegate/requestDidFinish:
        /// </summary>
        /// <param name="request">The specific request object about which this notification was sent</param>
        /// <param name="error">An NSError object containing error information</param>
        public override void RequestFailed(SKRequest request, NSError error)
        {
            // The NSError is handed on unchanged so that handlers can show its description.
            ReceiptStatus = InAppPurchaseReceiptStatus.RefreshFailed;
            OnReceiptRequestFailed(new ReceiptRequestFailedEventArgs() { Error = error });
        }

        /// <summary>
        /// The <see cref="RequestFinished" /> delegate message will be sent when an SKRequest has successfully finished. While you may call methods of the SKRequest object that sent this notification, you should handle any work relevant to the App Store Kit from this delegate method. You should perform UI-related tasks from this delegate method.
        /// https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Protocols/SKRequestDelegate_Protocol/Reference/Reference.html#//apple_ref/occ/intfm/SKRequestDelegate/requestDidFinish:
        /// </summary>
        /// <param name="request">The specific request object about which this notification was sent</param>
        public override void RequestFinished(SKRequest request)
        {
            // This only reports that a new receipt was fetched. The purchases are read again only
            // when VerifyReceipt is called again.
            ReceiptStatus = InAppPurchaseReceiptStatus.RefreshSucceeded;
            OnReceiptRequestFinished(EventArgs.Empty);
        }
        #endregion

        #region Events
        public event EventHandler ReceiptRequestFinished;
        protected void OnReceiptRequestFinished(EventArgs e)
        {
            // Copied to a local first, so a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            EventHandler handle = ReceiptRequestFinished;

            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler<ReceiptRequestFailedEventArgs> ReceiptRequestFailed;
        protected void OnReceiptRequestFailed(ReceiptRequestFailedEventArgs e)
        {
            // Same local copy as in OnReceiptRequestFinished.
            EventHandler<ReceiptRequestFailedEventArgs> handle = ReceiptRequestFailed;

            if (handle != null)
            {
                handle(this, e);
            }
        }

        public event EventHandler ReceiptVerified;
        protected void OnReceiptVerified(EventArgs e)
        {
            // Same local copy as in OnReceiptRequestFinished.
            EventHandler handle = ReceiptVerified;

            if (handle != null)
            {
                handle(this, e);
            }
        }
        #endregion
    }
}
