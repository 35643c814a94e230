using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Use this MDC element to display a color and allow it to be updated via a AdvancedColorPickerViewController
  /// </summary>
  public class ColorPickerElement : Element
  {
    private readonly Action<UIColor> colorChanged;

    public ColorPickerElement(string caption, UIColor color, Action<UIColor> colorChanged) : base(caption)
    {
      Color = color;
      this.colorChanged = colorChanged;
    }

    public UIColor Color { get; private set; }

    /// <summary>
    /// The colour's name in the pallete, else its RGB value.
    /// </summary>
    public override string Summary() => palette().FirstOrDefault(p => same(p.Value, Color)).Key ?? Color.ToString();

    public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath path) => handleTap(null);

    /// <summary>
    /// Opens the picker over the screen: the pallete's colours with the current one chosen.
    /// Choosing one sets it and closes the picker.
    /// </summary>
    void handleTap(UITapGestureRecognizer sender)
    {
      var colors = palette();
      var section = new Section();
      var picker = new DialogViewController(new RootElement(Caption, new RadioGroup(colors.FindIndex(p => same(p.Value, Color)))) { section });
      foreach (var p in colors)
      {
        var color = p.Value;
        var element = new RadioElement(p.Key);
        element.OnSelected += (s, e) =>
        {
          Color = color;
          colorChanged(color);
          picker.DismissViewController(true, null);
        };
        section.Add(element);
      }
      Util.GetIndependentVisibleViewController().PresentViewController(new UINavigationController(picker), true, null);
    }

    static List<KeyValuePair<string, UIColor>> palette() =>
      typeof(ColorPallete).GetProperties().Select(p => new KeyValuePair<string, UIColor>(p.Name, (UIColor)p.GetValue(null))).ToList();

    static bool same(UIColor a, UIColor b) => a.ToString() == b.ToString() && a.A == b.A;
  }
}
