/*
 * Defines the ILS, VOR, DME and ADF radio receivers, each a SwitchableComponent built from a
 * parent system and an element. Each constructor registers a NetworkElement annotation. The
 * annotation has the receiver's name, the two-number code passed to CyvoTor.ATA, and an instance
 * number of 1 or 2 taken from the parent's key. Every read method gets a delegate from
 * Module1.Invoke by a fixed index, casts it to a private delegate type matching the method's own
 * signature, and calls it with this receiver.
 */
using System;
using BeldaLor;
using AlteLin;
using static BeldaLor.Zentenor429;

namespace ZenreVio.Systems
{
	internal class IlsReceiver : SwitchableComponent
	{
		internal IlsReceiver(ParentSystem parent, Element element)
			: base(parent, element)
		{
			// A parent with Key 0 gives the name "ILS Receiver 1" and the suffix "1". Any other
			// key gives "2".
			NotifyAnnotation(new NetworkElement("ILS Receiver " + ((parent.Key == 0) ? 1 : 2).ToString(), null, new CyvoTor.ATA(new short[] { 34, 31 }), " ", "ILS Receiver", ((parent.Key == 0) ? 1 : 2).ToString(), Array.Empty<Interop.GenerationMode>()));
		}

		internal double[] ReadValues()
		{
			try
			{
				// The result is whatever the delegate at this index returns. The catch rethrows
				// unchanged, so callers see the original exception and stack.
				return ((DoubleArrayGetter)Module1.Invoke.Invoke(1725))(this);
			}
			catch
			{
				throw;
			}
		}

		internal DataStruct ReadLabel(DataLabelsEnum label)
		{
			try
			{
				return ((DataLabelReader)Module1.Invoke.Invoke(1726))(this, label);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The resolved delegate must be exactly this type, or the cast in ReadValues throws
		/// InvalidCastException. The new modifier hides any inherited member with the same name.
		/// </summary>
		private new delegate double[] DoubleArrayGetter(IlsReceiver target);
		private new delegate DataStruct DataLabelReader(IlsReceiver target, DataLabelsEnum label);
	}
	internal class VorReceiver : SwitchableComponent
	{
		/// <summary>
		/// Set once from the constructor argument. It decides whether the marker beacon element is
		/// created.
		/// </summary>
		internal bool HasMarkerBeacon;

		private NetworkElement markerBeaconElement;
		internal string DisplayName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return TextResources.VorReceiverDisplayName; } }

		internal VorReceiver(ParentSystem parent, bool hasMarkerBeacon, Element element)
			: base(parent, element)
		{
			HasMarkerBeacon = hasMarkerBeacon;
			NotifyAnnotation(new NetworkElement("VOR Receiver " + ((parent.Key == 0) ? 1 : 2).ToString(), null, new CyvoTor.ATA(new short[] { 34, 51 }), " ", "VOR Receiver", ((parent.Key == 0) ? 1 : 2).ToString(), Array.Empty<Interop.GenerationMode>()));
			if (hasMarkerBeacon)
			{
				// Created only when the receiver has a marker beacon. Otherwise the field stays
				// null.
				markerBeaconElement = new NetworkElement("Marker Beacon Receiver", null, new CyvoTor.ATA(new short[] { 34, 32 }), "Marker beacon receiver has failed", "Marker Beacon Receiver", "Receiver", Array.Empty<Interop.GenerationMode>());
			}
		}

		internal DataStruct ReadLabel(DataLabelsEnum label)
		{
			try
			{
				return ((DataLabelReader)Module1.Invoke.Invoke(1727))(this, label);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the integer produced by the delegate at index 1728. No range of values is
		/// enforced here.
		/// </summary>
		internal int GetStatus()
		{
			try
			{
				return ((StatusGetter)Module1.Invoke.Invoke(1728))(this);
			}
			catch
			{
				throw;
			}
		}
		private new delegate DataStruct DataLabelReader(VorReceiver target, DataLabelsEnum label);
		private new delegate int StatusGetter(VorReceiver target);
	}
	internal class DmeReceiver : SwitchableComponent
	{
		internal DmeReceiver(ParentSystem parent, Element element)
			: base(parent, element)
		{
			NotifyAnnotation(new NetworkElement("DME Receiver " + ((parent.Key == 0) ? 1 : 2).ToString(), null, new CyvoTor.ATA(new short[] { 34, 55 }), " ", "DME Receiver", ((parent.Key == 0) ? 1 : 2).ToString(), Array.Empty<Interop.GenerationMode>()));
		}

		internal DataStruct ReadLabel(DataLabelsEnum label)
		{
			try
			{
				return ((DataLabelReader)Module1.Invoke.Invoke(1729))(this, label);
			}
			catch
			{
				throw;
			}
		}
		private new delegate DataStruct DataLabelReader(DmeReceiver target, DataLabelsEnum label);
	}
	internal class AdfReceiver : SwitchableComponent
	{
		internal AdfReceiver(ParentSystem parent, Element element)
			: base(parent, element)
		{
			// Unlike the other receivers, ADF numbering compares the key with RadioIDEnum.ADF1
			// rather than 0. ADF1 gives 1 and every other key gives 2.
			NotifyAnnotation(new NetworkElement("ADF Receiver " + ((parent.Key == RadioIDEnum.ADF1) ? 1 : 2).ToString(), null, new CyvoTor.ATA(new short[] { 34, 57 }), " ", "ADF Receiver", ((parent.Key == RadioIDEnum.ADF1) ? 1 : 2).ToString(), Array.Empty<Interop.GenerationMode>()));
		}

		internal DataStruct ReadLabel(DataLabelsEnum label)
		{
			try
			{
				return ((DataLabelReader)Module1.Invoke.Invoke(1730))(this, label);
			}
			catch
			{
				throw;
			}
		}
		private new delegate DataStruct DataLabelReader(AdfReceiver target, DataLabelsEnum label);
	}
}
