using System;
using System.Runtime.CompilerServices;
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications.Extensions
{
	/// <summary>
	/// What an element carries beside the library's own state (whether it is active, its accessory
	/// view), and the touch handlers of a view.
	/// </summary>
	public static class ElementExtensions
	{
		private class State
		{
			public bool Active;
			public UIView AccessoryView;
		}

		private static readonly ConditionalWeakTable<Element, State> states = new ConditionalWeakTable<Element, State>();

		public static bool GetActive(this Element element) => states.GetOrCreateValue(element).Active;

		public static void SetActive(this Element element, bool active) => states.GetOrCreateValue(element).Active = active;

		public static UIView GetAccessoryView(this Element element) => states.GetOrCreateValue(element).AccessoryView;

		public static void SetAccessoryView(this Element element, UIView view) => states.GetOrCreateValue(element).AccessoryView = view;

		/// <summary>
		/// The view's gesture recognizers are its only touch handlers here, so the handler goes with them.
		/// </summary>
		public static void RemoveGestureTouchesBegan(this UIView view, EventHandler handler) => view.ClearGestureRecognizers();

		public static void ClearGestureRecognizers(this UIView view)
		{
			foreach (var recognizer in view.GestureRecognizers)
				view.RemoveGestureRecognizer(recognizer);
		}
	}
}
