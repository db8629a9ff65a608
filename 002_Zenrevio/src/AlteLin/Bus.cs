/*
 * Models a named bus element. It builds its display designation from a title and label, and
 * creates a failure network element only when given an entity id. It also registers ampere and
 * volt numeric fields for itself. The shorter constructors all chain into the five-argument one,
 * passing null for any missing label or entity id. The display text can add a current reading in
 * amperes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeldaLor;
using DisplayFormat = global::ElementCategory;

namespace AlteLin
{
	public partial class Bus : Element, IGeoCoordinates
	{
		private bool isEssential;

		private bool showCurrent;

		private int currentLoad;

		private NetworkElement failureElement;

		private string designation;

		public string Designation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return designation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				designation = value;
			}
		}

		public Bus(string name, string title, bool isEssential)
			: this(name, title, null, isEssential)
		{
		}

		public Bus(string name, string title, bool isEssential, GlobalEntityId entityId)
			: this(name, title, null, isEssential, entityId)
		{
		}

		public Bus(string name, string title, string label, bool isEssential)
			: this(name, title, label, isEssential, null)
		{
		}

		public List<Element> Connections = new List<Element>();

		public int NominalVoltage = 24;

		public Bus(string name, string title, string label, bool isEssential, GlobalEntityId entityId)
			: base(name)
		{
			this.isEssential = isEssential;
			// With a null label this gives the title followed by a single trailing space.
			Designation = title + " " + label;
			// Without an entity id no failure element is made, and failureElement stays null.
			if (entityId != null)
			{
				// The second value depends on isEssential: 50 when essential, 60 otherwise.
				short[] array = new short[2] { 24, (short)(isEssential ? 50 : 60) };
				Interop.GenerationMode[] array2 = new Interop.GenerationMode[0];
				failureElement = new NetworkElement(name, entityId, new CyvoTor.ATA(array), "The " + name + " bus has failed", title, label ?? name, array2);
				NotifyAnnotation(failureElement);
			}
			// Both fields are constructed without keeping a reference; each reads its value
			// through a delegate to this bus.
			new NumericalField("Ampere " + name, DisplayFormat.Default2, new NumericalField.BaseFactorGetter(ReadAmperes));
			new NumericalField("Volt " + name, DisplayFormat.Default2, new NumericalField.BaseFactorGetter(ReadVolts));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLongitude()
		{
			return ComputeHeight();
		}

		public override IEnumerable<Element> SelectChildren(Element parent)
		{
			// While IsVisible is true the enumeration ends at once, so no children come back.
			if (IsVisible)
			{
				yield break;
			}
			foreach (Element current in base.SelectChildren(parent))
			{
				yield return current;
			}
		}

		public override string ToString2()
		{
			// With showCurrent set and GetLongitude returning 12.34, the result is the designation
			// plus " (12.3A)", because the "0.#" format keeps at most one decimal.
			return ((!showCurrent) ? Designation : (Designation + $" ({string.Format(GetFormatProvider(), "{0:0.#}", GetLongitude())}A)"));
		}
	}
}
