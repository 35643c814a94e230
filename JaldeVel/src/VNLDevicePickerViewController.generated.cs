/*
 * Binds a native device picker view controller to managed code. Every member turns its argument
 * into a native handle and sends it to the native object under the matching selector, with null
 * sent as nil. The properties are write-only and keep no managed state. The wrapper class below
 * relays the picker's selection callback to a native delegate object.
 */
using System.Runtime.CompilerServices;
using System;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel
{
	using CoreGraphics;

	// @interface VNLDevicePickerViewController : UIViewController <UITableViewDataSource, UIScrollViewDelegate>
	[Register ("VNLDevicePickerViewController", true)]
	public sealed partial class VNLDevicePickerViewController : UIViewController, IUIScrollViewDelegate, IUITableViewDataSource
	{
		// -(void)onContinueButton:(id)sender;
		[Export ("onContinueButton:")]
		public void OnContinueButton (NSObject sender)
		{
			// Calling this runs the native button handler, the same as a tap; a null sender
			// reaches it as nil.
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("onContinueButton:"), sender == null ? IntPtr.Zero : sender.Handle);
		}

		// @property (nonatomic, weak) UIView *contentView;
		public UIView ContentView {
			// Weak semantics mean the native controller does not retain the view, so the caller
			// must keep it alive.
			[Export ("setContentView:", ArgumentSemantic.Weak)]
			set {
				// A null value becomes IntPtr.Zero, so the native setter gets nil and clears the
				// property.
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setContentView:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) NSLayoutConstraint *contentViewHeightConstraint;
		public NSLayoutConstraint ContentViewHeightConstraint {
			[Export ("setContentViewHeightConstraint:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setContentViewHeightConstraint:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) UIButton *continueButton;
		public UIButton ContinueButton {
			[Export ("setContinueButton:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setContinueButton:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) id<VNLDevicePickerViewControllerDelegate> delegate;
		public VNLDevicePickerViewControllerDelegate Delegate {
			// This setter has no selector of its own. It goes through WeakDelegate, so both
			// delegate setters send the same setDelegate: message.
			set {
				WeakDelegate = value;
			}
		}

		// @property (nonatomic, weak) UILabel *detailTextLabel;
		public UILabel DetailTextLabel {
			[Export ("setDetailTextLabel:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDetailTextLabel:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, strong) NSArray *devices;
		public NSObject[] Devices {
			// Strong semantics mean the native setter keeps its own reference to the array it
			// receives.
			[Export ("setDevices:", ArgumentSemantic.Strong)]
			set {
				// Builds a new native NSArray from the managed elements; a null array stays null
				// and is later sent as nil.
				var nsa_value = value == null ? null : NSArray.FromNSObjects (value);
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDevices:"), nsa_value == null ? IntPtr.Zero : nsa_value.Handle);
				// Only the temporary managed wrapper is disposed after the call. The native side
				// still holds its strong reference from the setter.
				if (nsa_value != null)
					nsa_value.Dispose ();
			}
		}

		// @property (nonatomic, weak) UITableView *tableView;
		public UITableView TableView {
			[Export ("setTableView:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setTableView:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) UILabel *titleLabel;
		public UILabel TitleLabel {
			[Export ("setTitleLabel:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setTitleLabel:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) id delegate;
		public NSObject WeakDelegate {
			// The delegate is weak, so the native controller does not keep it alive; its owner has
			// to.
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDelegate:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		/// <summary>
		/// As with the cell, base.Dispose releases the native handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Passes the disposing flag straight to the base class; this class has no resources of
			// its own to release.
			base.Dispose (disposing);
		}
	}

	// @interface VNLDevicePickerViewControllerDelegateWrapper : NSObject <VNLDevicePickerViewControllerDelegate>
	internal sealed class VNLDevicePickerViewControllerDelegateWrapper : BaseWrapper, IVNLDevicePickerViewControllerDelegate
	{
		/// <summary>
		/// Holds no state itself; the native handle and the ownership flag go straight to
		/// BaseWrapper.
		/// </summary>
		public VNLDevicePickerViewControllerDelegateWrapper (IntPtr handle, bool owns)
			: base (handle, owns)
		{
		}

		// -(void)devicePicker:(VNLDevicePickerViewController *)devicePicker didSelectDevice:(VNLDevice *)device;
		[Export ("devicePicker:didSelectDevice:")]
		public void DidSelectDevice (VNLDevicePickerViewController devicePicker, VNLDevice device)
		{
			// Both arguments become handles, with null as IntPtr.Zero. The message goes to the
			// wrapped native delegate, which therefore receives the selection.
			Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("devicePicker:didSelectDevice:"), devicePicker == null ? IntPtr.Zero : devicePicker.Handle, device == null ? IntPtr.Zero : device.Handle);
		}
	}
}
