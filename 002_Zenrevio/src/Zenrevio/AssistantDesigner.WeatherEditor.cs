/*
 * Builds a weather-parameter editor page as nested component trees with XElement tables inside.
 * EditMenuItem stacks four boxed rows of field tables. BatchBuildClient puts a control group with
 * three submit inputs ahead of that editor, wraps both in a form, and returns the form under a
 * name. Both methods are static, and each call builds a new tree, so no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
	public sealed partial class AssistantDesigner : CyvoTor.WebItems
	{
		/// <summary>
		/// Rows come out in the order they are added: Sweet Spots, Directing Pathways, Cloud
		/// Coverage, Modifiers. Reordering the Add calls reorders the boxes on the page.
		/// </summary>
		private static IS2Component EditMenuItem() {
			// Holds the row components until they are converted to the array passed to the outer
			// IS2Component.
			List<IComponent> pn = new List<IComponent>();
			// The two tables in this box get only a class attribute and no children, so this box
			// renders with two empty grid tables.
			pn.Add(new IS2Row(new IS2Box("Sweet Spots", "Sweet spot parameters", new IComponent[] {
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"))
				),
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"))
				)})));
			// The first cell takes five rows from ch.parentVersion.UpdateToolbar with indexes 1 to 5.
			// The second cell holds three tables of paired wind and shear fields.
			pn.Add(new IS2Row(new IS2Box("Directing Pathways", "Aerial layout specifications", new IComponent[] {
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"), from i in Enumerable.Range(1, 5) select ch.parentVersion.UpdateToolbar(i))
				),
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(GeneratePartition(100, "Wind Vector", false, false), "Sets turbulence vector , speed, clouds or probability bias"),
						EnableStream(GeneratePartition(5, "Wind Deviation", false, false), "Dynamic stochastic noise amplitude, On if %%set%%, else none.")
					),
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(GeneratePartition(5, "Gust Severity", false, false), "Gustiness frequency specifier, variation envelope."),
						EnableStream(GeneratePartition(15, "Wind Effectiveness", true, false), "Directivity set (North-West->!, South East->~h) *pos directivity = BLOWN FROM.")
					),
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.Wind.TurbulenceEnum), "Wind severity"), "Turbulent sameness degree. Hi = gusty changes"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.Wind.ShearSeverityEnum), "Wind shear severity"), "20% of set turbulence will be applied to runway level in/high arrow out/+")
					)
				)})));
			// This box follows the same layout: five rows from ch.parentVersion.CloseSelection with
			// indexes 1 to 5, then tables of cloud, precipitation, icing and turbulence fields.
			pn.Add(new IS2Row(new IS2Box("Cloud Coverage", "Diverse weather parameters", new IComponent[] {
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"), from i in Enumerable.Range(1, 5) select ch.parentVersion.CloseSelection(i))
				),
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(GeneratePartition(100, "Sky Saturation", false, false), "Cloud turbulence intensity or particulate amount"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.CoverageEnum), "Cumula-visibility"), "Clouds Might or Might not be visible at start"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.SkyConditionEnum), "Weather type"), "Cloudy or Clear, spawn type")
					),
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.PrecipitationTypeEnum), "Precip type"), "CoPrecipitation elements that generate if wetness is structural."),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.PrecipitationEnum), "Wetness type"), "Clouds hallmarked with Rain or Snow, Liquid and Crystal"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.IcingEnum), "Ice severity"), "If Icy, Water droplets freeze upon contact, increases aerodynamic drag.")
					),
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.TurbulenceEnum), "Turbulence type"), "None turns off all cloud turbulence, else chip percentage.<br/>Saves doing it manually."),
						EnableStream(SplitPage(typeof(GalveVio.Weather.SkyCondition.CloudTopEnum), "Cloud top"), "Sets the ceiling of clouds, default to svg tall, short, skyless.")
					)
				)})));
			// Unlike the boxes above, this box has a single IS2Component holding two tables, with
			// no separate indexed-row cell. The last two GeneratePartition calls pass true as the
			// fourth argument, while every other call in this method passes false.
			pn.Add(new IS2Row(new IS2Box("Modifiers", "Modulation parameters", new IComponent[] {
				new IS2Component(
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(GeneratePartition(100, "Dewpoint bias", false, false), "Starting humidity weight factors"),
						EnableStream(GeneratePartition(1, "Sealevel MSLP", false, false), "Numeric part of inches per mercury")
					),
					new XElement("Table", new XAttribute("class", "gridgroup"),
						EnableStream(GeneratePartition(1, "Upper fog", false, true), "Preview digits"),
						EnableStream(GeneratePartition(1, "Deck 1 fog", false, true), "Hence on beta/linked section tickmarks")
					)
				)})));
			// The array keeps the four rows in insertion order.
			return new IS2Component(pn.ToArray());
		}
		/// <summary>
		/// Combines the control group and the output of EditMenuItem into one form, so the submit
		/// inputs and the editor tables live under the same form.
		/// </summary>
		private static IS2NamedComponent BatchBuildClient() {
			// The same string is used as both the form's name and the returned component's name,
			// so the two always match.
			String name = "collect";
			// Passed to IS2Form as its root attribute, separate from the name in the local
			// variable above.
			XAttribute root = new XAttribute("name", "editor");
			// The first child groups the subscribed "lift" element with three submit inputs, and
			// the second child is the editor tree, so the controls come before the parameter
			// boxes. All three inputs share the same id and name and differ only in value.
			IComponent item = new IS2Component(
				new IS2Component(
					categoryCollection.subscribe(
						new XElement("lift", new XAttribute("class", "grid"), new XAttribute("type", "forms"), new XAttribute("focus", "Reset Form"))
					),
					new XElement("input", new XAttribute("type", "submit"), new XAttribute("id", "bio"), new XAttribute("name", "bio"), new XAttribute("value", "Try In SelsaVia")),
					new XElement("input", new XAttribute("type", "submit"), new XAttribute("id", "bio"), new XAttribute("name", "bio"), new XAttribute("value", "Export To Windings")),
					new XElement("input", new XAttribute("type", "submit"), new XAttribute("id", "bio"), new XAttribute("name", "bio"), new XAttribute("value", "Flip Everything"))
				),
				EditMenuItem()
			);
			// Wraps the form in one more IS2Component before naming it.
			return new IS2NamedComponent(name, new IS2Component(new IS2Form(name, root, item)));
		}
	}
}
