using System.Runtime.CompilerServices;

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
		}

		// @property (nonatomic, weak) UIView *bluetoothView;
		public UIView BluetoothView {
			// Weak semantics mean the cell does not retain the view; the view must be owned
			// elsewhere, typically by the cell's view hierarchy, or the reference can drop to
			// null.
			[Export ("setBluetoothView:", ArgumentSemantic.Weak)]
			set {
			}
		}

		// @property (nonatomic, weak) UILabel *nameLabel;
		public UILabel NameLabel {
			// Weak like the other outlets, so the label must stay in the view hierarchy to remain
			// reachable.
			[Export ("setNameLabel:", ArgumentSemantic.Weak)]
			set {
			}
		}

		// @property (nonatomic, weak) UIImageView *thumbnail;
		public UIImageView Thumbnail {
			// Weak outlet; removing the image view from its superview can release it and leave
			// this property null.
			[Export ("setThumbnail:", ArgumentSemantic.Weak)]
			set {
			}
		}

		/// <summary>
		/// Overriding Dispose without calling base skips the base cleanup of the native handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}
	}
}
