// Stand-in for UIKit's share sheet (UIActivity, UIActivityViewController): it names the items shared and offers each extra activity as a button.
using Foundation;

namespace UIKit
{
	public class UIActivity : NSObject
	{
		public virtual string Title => null;
		public virtual UIImage Image => null;
		public virtual void Perform() { }
	}

	public class UIActivityViewController : UIViewController
	{
		readonly NSObject[] items;
		readonly UIActivity[] activities;

		public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities)
		{
			items = activityItems;
			activities = applicationActivities ?? new UIActivity[0];
		}

		internal override void Render(Screen s)
		{
			foreach (var i in items) s.Line("Share " + ((i as NSUrl)?.Path ?? i.ToString()));
			foreach (var a in activities)
			{
				var activity = a;
				s.Touch(a.Title, () => DismissViewController(true, activity.Perform));
			}
		}
	}
}
