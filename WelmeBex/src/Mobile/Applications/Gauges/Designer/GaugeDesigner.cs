using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.QuartzGauges;

namespace WelmeBex.Mobile.Applications.Gauges.Designer
{
	/// <summary>
	/// A gauge's row on the dashboard: its name, then the value and unit its view shows. A tap opens
	/// the gauge's settings (template, decimals, multiplier, colour, and an arc's side); each change
	/// is saved with the page and shows when the dashboard shows again.
	/// </summary>
	internal class GaugeDesigner : RootElement
	{
		private readonly DashboardPage page;
		private DashboardItem item;

		internal GaugeDesigner(DashboardPage page, DashboardItem item) : base(item.LoggableItem.Name)
		{
			this.page = page;
			this.item = item;
			build();
		}

		public override string Summary()
		{
			return item.View == null ? "" : item.View.Text;
		}

		private void build()
		{
			var settings = item.ViewSettings;
			var templates = SGaugeTemplate.All;
			var templateSection = new Section();
			templateSection.AddAll(templates.Select(t => new TemplateElement(t, changeTemplate)));
			var section = new Section
			{
				new RootElement(Strings.GaugeTemplate, new RadioGroup(Array.FindIndex(templates, t => t.Type == item.DashboardItemType && t.Style.Equals(settings.Style)))) { templateSection },
				Choice(Strings.NumberOfDecimals, settings.NumberOfDecimals, value => change(s => s.NumberOfDecimals = value)),
				Choice(Strings.ValueMultiplier, settings.ValueMultiplier, value => change(s => s.ValueMultiplier = value)),
				new ColorPickerElement(Strings.Color, settings.Color, value => change(s => s.Color = value)),
			};
			var arc = settings as ArcGaugeConfiguration;
			if (arc != null)
				section.Add(Choice(Strings.ArcGaugeLocation, arc.Location, value => change(s => ((ArcGaugeConfiguration)s).Location = value)));
			Clear();
			Add(section);
		}

		private void change(Action<GaugeConfiguration> set)
		{
			set(item.ViewSettings);
			item.ChangesMade(true);
		}

		/// <summary>
		/// The gauge becomes one of the template's kind and style, keeping its other settings.
		/// </summary>
		private void changeTemplate(SGaugeTemplate template)
		{
			var settings = GaugeConfiguration.Create(template.Type);
			settings.Style = template.Style;
			settings.Title = item.ViewSettings.Title;
			settings.NumberOfDecimals = item.ViewSettings.NumberOfDecimals;
			settings.ValueMultiplier = item.ViewSettings.ValueMultiplier;
			settings.Color = item.ViewSettings.Color;
			var changed = DashboardItem.Create(settings, item.LoggableItem, item.Location, page);
			lock (page.DashboardItemsSyncLock)
				page.DashboardItems[page.DashboardItems.IndexOf(item)] = changed;
			item = changed;
			item.ChangesMade(true);
			build();
		}

		/// <summary>
		/// A list to choose one of the enum's values from, each named by its description.
		/// </summary>
		internal static RootElement Choice<T>(string caption, T selected, Action<T> chosen) where T : struct, Enum
		{
			var values = (T[])Enum.GetValues(typeof(T));
			var section = new Section();
			foreach (var value in values)
			{
				var element = new RadioElement(Describe(value));
				element.OnSelected += (sender, e) => chosen(value);
				section.Add(element);
			}
			return new RootElement(caption, new RadioGroup(Array.IndexOf(values, selected))) { section };
		}

		internal static string Describe(Enum value)
		{
			var description = value.GetType().GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>();
			return description != null ? description.Description : value.ToString();
		}

		private class TemplateElement : SGaugeTemplateElement
		{
			internal TemplateElement(SGaugeTemplate template, Action<SGaugeTemplate> chosen) : base(template)
			{
				OnSelected += (sender, e) => chosen(Template);
			}
		}
	}
}
