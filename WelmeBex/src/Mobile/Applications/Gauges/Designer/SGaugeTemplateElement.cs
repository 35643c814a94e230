/*
 * Wraps a gauge template as a radio row captioned with the template's name, and keeps the template
 * for subclasses to read. RecurseRemoveGaugeView walks a view tree depth-first and replaces each
 * view's gesture recognizers with one tap. That tap removes the view from its superview. If this
 * element is active, it also deactivates the element and drops its accessory view. The empty
 * SetAccessory override leaves the cell's checkmark accessory untouched.
 */
using System;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Extensions;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;
using ObjCRuntime;
using UIKit;
using CoreGraphics;
using WelmeBex.QuartzGauges;
using CoreAnimation;
using Foundation;

namespace WelmeBex.Mobile.Applications.Gauges.Designer
{
	internal abstract class SGaugeTemplateElement : RadioElement
	{
		public SGaugeTemplate Template { get; private set; }

		protected SGaugeTemplateElement(SGaugeTemplate template) : base(template.Name)
		{
			Template = template;
		}
		
		private void RecurseRemoveGaugeView(UIView view)
		{
			EventHandler handler = null;
			// Each level of the recursion builds its own handler, so a tap removes only the view
			// that was tapped; that view's subviews go with it as part of its hierarchy.
			handler = (sender, e) =>
			{
				view.RemoveFromSuperview();
				if (this.GetActive())
				{
					this.SetActive(false);
					var accessory = this.GetAccessoryView();
					if (accessory != null)
					{ accessory.RemoveFromSuperview(); this.SetAccessoryView(null); }
				}
			};
			for (int i = 0, len = view.Subviews.Length; i < len; i++)
			{
				RecurseRemoveGaugeView(view.Subviews[i]);
			}
			view.RemoveGestureTouchesBegan(handler);
			// Clearing first leaves the new tap as the view's only recognizer, even if this runs
			// on the same tree more than once.
			view.ClearGestureRecognizers();
			view.AddGestureRecognizer(new UITapGestureRecognizer(() => handler(view, EventArgs.Empty)));
		}
		
		public override void SetAccessory(UITableViewCell cell, bool isChecked)
		{
		}
	}
}
