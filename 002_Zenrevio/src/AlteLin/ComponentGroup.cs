/*
 * Groups elements into a component that attaches itself as a child of each distinct element in the
 * given arrays. It keeps the network in a protected field for subclasses.
 */
using System.Collections.Generic;

namespace AlteLin
{
	public class ComponentGroup : Element
	{
		private Element[][] groups;

		protected ElectricalNetwork network;

		private bool expandAll;

		public ComponentGroup(ElectricalNetwork network, bool expandAll, params Element[][] groups)
			: this(network, groups)
		{
			// Set only after the chained constructor has already registered the group with its
			// elements.
			this.expandAll = expandAll;
		}

		public ComponentGroup(ElectricalNetwork network, params Element[][] groups)
		{
			this.network = network;
			this.groups = groups;
			List<Element> registered = new List<Element>();
			Element[][] array = groups;
			foreach (Element[] array2 in array)
			{
				Element[] array3 = array2;
				foreach (Element element in array3)
				{
					// An element listed in several arrays, or twice in one, gets this group as a
					// child only once.
					if (!registered.Contains(element))
					{
						registered.Add(element);
						element.AddChild(this);
					}
				}
			}
		}

		/// <summary>Whether the group is on, as IsEnabled (a power component: while its state is above 0).</summary>
		public virtual bool IsOn
		{
			get { return IsEnabled(); }
		}

		public override string ToString2()
		{
			return base.ToString2();
		}
	}
}
