using System.Runtime.CompilerServices;
using System;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel
{
	// @interface VNLDevicePickerTableViewCell : UITableViewCell
	[Register ("VNLDevicePickerTableViewCell", true)]
	public sealed class VNLDevicePickerTableViewCell : UITableViewCell
	{
		// -(void)showBluetoothView:(BOOL)show;
		[Export ("showBluetoothView:")]
		public void ShowBluetoothView (bool show)
		{
			Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("showBluetoothView:"), show);
		}

		// @property (nonatomic, weak) UIView *bluetoothView;
		public UIView BluetoothView {
			// Weak semantics mean the cell does not retain the view; the view must be owned
			// elsewhere, typically by the cell's view hierarchy, or the reference can drop to
			// null.
			[Export ("setBluetoothView:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setBluetoothView:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) UILabel *nameLabel;
		public UILabel NameLabel {
			// Weak like the other outlets, so the label must stay in the view hierarchy to remain
			// reachable.
			[Export ("setNameLabel:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setNameLabel:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (nonatomic, weak) UIImageView *thumbnail;
		public UIImageView Thumbnail {
			// Weak outlet; removing the image view from its superview can release it and leave
			// this property null.
			[Export ("setThumbnail:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setThumbnail:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		/// <summary>
		/// Calls base so that the base cleanup releases the native handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
	}
}
