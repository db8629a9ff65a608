/*
 * Drives a second GFDev.dll device that shows a single selected radio, with its active string on
 * the left text and its standby string on the right. Each poll compares the button byte with the
 * previous one. Bit 0, when newly pressed, calls the radio's EnableMenu; bits 1 and 2 are reported
 * through IncreaseQueue's outputs and kept for FreeNode. Knob movement goes to the radio when one
 * is selected. EditRegistry keeps the indicator bit mask and sends the whole mask each time. Most
 * methods that read or replace filterID do so under lock(this).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
	internal sealed class ImageFactory : AssistantSettings
	{
		/// <summary>
		/// Selected radio; it stays null until DeployStub finds one, and while it is null
		/// DetachMethod leaves the texts unchanged.
		/// </summary>
		private QueueConverter filterID;
		/// <summary>
		/// Previous button byte; it is XORed with the new byte to find bits that changed.
		/// </summary>
		private byte lastPropStore;
		/// <summary>
		/// Indicator bits, sent in full on every change.
		/// </summary>
		private byte keywordsCount;
		private bool uri;

		[DllImport("GFDev.dll", EntryPoint = "GF166_GetControlVals", CallingConvention = CallingConvention.Cdecl)]
		private static extern int SavePackage(int parentVersion, out short propStoreLength, out short keywordsMap, out byte dataAvailable);

		[DllImport("GFDev.dll", EntryPoint = "GF166_SetLDisplayText", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Print(int parentVersion, string propStoreLength);

		[DllImport("GFDev.dll", EntryPoint = "GF166_SetRDisplayText", CallingConvention = CallingConvention.Cdecl)]
		private static extern int ShowTreeNode(int parentVersion, string propStoreLength);

		[DllImport("GFDev.dll", EntryPoint = "GF166_SetIndicators", CallingConvention = CallingConvention.Cdecl)]
		private static extern int EnablePath(int parentVersion, byte propStoreLength);

		private bool addressCollection = true;
		/// <summary>
		/// Last known state of button bits 1 and 2, returned by FreeNode for ports 0 and 1.
		/// </summary>
		private bool[] activeMessage = new bool[2];

		public ImageFactory(string parentVersion, ushort propStoreLength) : base(parentVersion, propStoreLength)
		{
			this.propStoreLength = 2;
			keywordsMap = 2;
		}

		public QueueConverter EnableBuilder
		{
			get { return filterID; }
		}

		public static string[] DetachWindow()
		{
			string[] names = new string[6];
			names[0] = NetworkConverter.AttachTemplate(49072);
			names[1] = NetworkConverter.AttachTemplate(49036);
			names[2] = NetworkConverter.AttachTemplate(49090);
			names[3] = NetworkConverter.AttachTemplate(49054);
			names[4] = NetworkConverter.AttachTemplate(49005);
			names[5] = NetworkConverter.AttachTemplate(48974);
			return names;
		}

		internal override string CopyImage
		{
			get { return NetworkConverter.AttachTemplate(102768); }
		}

		/// <summary>
		/// Disabled shows blank texts, no radio changes nothing, and otherwise both strings of
		/// filterID are written.
		/// </summary>
		private void DetachMethod()
		{
			lock (this)
			{
				if (!addressCollection)
				{
					Print(activePath, "");
					ShowTreeNode(activePath, "");
					return;
				}
				if (filterID == null)
				{
					return;
				}
				Print(activePath, filterID.activeString);
				ShowTreeNode(activePath, filterID.standbyString);
			}
		}

		private string SplitAddin(string parentVersion)
		{
			int padding = 6 - parentVersion.Replace(NetworkConverter.AttachTemplate(4803), "").Length;
			return "".PadLeft(padding) + parentVersion;
		}

		public override void CloseView(bool parentVersion)
		{
			// True shows EnableEditor on both texts instead of the radio.
			configMode = parentVersion;
			if (parentVersion)
			{
				Print(activePath, EnableEditor.ToString().PadLeft(6));
				ShowTreeNode(activePath, EnableEditor.ToString().PadLeft(6));
				return;
			}
			DetachMethod();
		}

		public override void EditRegistry(HardwareAddress parentVersion, bool propStoreLength, IndicatorColor keywordsMap)
		{
			// Port 0 gives mask 0x02, port 1 gives 0x04 and port 2 gives 0x08, so bit 0 is never
			// set here; from port 7 up the byte cast makes the mask 0.
			byte mask = (byte)(2 << parentVersion.port);
			if (propStoreLength)
			{
				keywordsCount |= mask;
			}
			else
			{
				keywordsCount &= (byte)~mask;
			}
			EnablePath(activePath, keywordsCount);
		}

		public override void IncreaseQueue(out int? parentVersion, out int? propStoreLength)
		{
			parentVersion = null;
			propStoreLength = null;
			short outerKnob, innerKnob;
			byte buttons;
			SavePackage(activePath, out outerKnob, out innerKnob, out buttons);
			// Example: a previous byte of 0b001 and a new byte of 0b011 give changed = 0b010, so
			// only the bit 1 branch runs.
			byte changed = (byte)(lastPropStore ^ buttons);
			// Bit 0 acts on a press only, meaning it changed and is now set, so a release does
			// nothing.
			if ((changed & 1) != 0 && (buttons & 1) != 0 && filterID != null)
			{
				filterID.EnableMenu();
				DetachMethod();
			}
			if ((changed & 2) != 0)
			{
				parentVersion = 0;
				propStoreLength = (buttons & 2) == 0 ? 0 : 1;
				activeMessage[0] = propStoreLength != 0;
			}
			// When bits 1 and 2 both change in one poll, this branch runs last and its values
			// replace bit 1's in the outputs. activeMessage still records both bits.
			if ((changed & 4) != 0)
			{
				parentVersion = 1;
				propStoreLength = (buttons & 4) == 0 ? 0 : 1;
				activeMessage[1] = propStoreLength != 0;
			}
			// Knob movement is dropped while no radio is selected.
			if (filterID != null)
			{
				if (outerKnob != 0)
				{
					filterID.ViewResource(outerKnob);
					DetachMethod();
				}
				if (innerKnob != 0)
				{
					filterID.AttachRegistry(innerKnob);
					DetachMethod();
				}
			}
			lastPropStore = buttons;
		}

		protected override void CloseSymbol(bool parentVersion)
		{
			addressCollection = parentVersion;
			DetachMethod();
		}

		public override string ToString()
		{
			return string.Format(NetworkConverter.AttachTemplate(102781), EnableEditor);
		}

		public bool configMode
		{
			get { return uri; }
			set { uri = value; }
		}

		/// <summary>
		/// As an iterator, the body runs only when the result is enumerated, and the lock is held
		/// across the yield until the enumerator moves on or is disposed.
		/// </summary>
		protected override IEnumerable<XElement> ClearStore()
		{
			lock (this)
			{
				XElement element = new XElement(NetworkConverter.AttachTemplate(102806),
					new XAttribute(NetworkConverter.AttachTemplate(17463), EnableEditor));
				if (filterID != null)
				{
					// The radio attribute is written only when a radio is selected, so reading the
					// file back leaves filterID null.
					element.Add(new XAttribute(NetworkConverter.AttachTemplate(47917), filterID.id.ToString()));
				}
				yield return element;
			}
		}

		internal override void DeployStub(XElement parentVersion)
		{
			lock (this)
			{
				filterID = null;
				// When several elements match, the last one carrying the radio attribute decides
				// the selection.
				foreach (XElement element in parentVersion.Elements(NetworkConverter.AttachTemplate(102806)).Where(GenerateNetwork))
				{
					XAttribute radioAttribute = element.Attribute(NetworkConverter.AttachTemplate(47917));
					if (radioAttribute != null)
					{
						// This parse is case-sensitive, unlike the name overload below.
						RadioIDEnum radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioAttribute.Value);
						filterID = PathTree.EditClient.currentId[radio];
					}
				}
			}
			DetachMethod();
		}

		internal void DeployStub(string parentVersion)
		{
			lock (this)
			{
				filterID = null;
				if (parentVersion != null)
				{
					// A null name clears the selection; any other name must parse, or Enum.Parse
					// throws.
					RadioIDEnum radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), parentVersion, true);
					filterID = PathTree.EditClient.currentId[radio];
				}
				DetachMethod();
			}
		}

		public override bool? FreeNode(HardwareAddress parentVersion)
		{
			if (parentVersion.port < 2)
			{
				// Ports 0 and 1 report the switch state; other ports return null.
				return activeMessage[parentVersion.port];
			}
			return null;
		}

		internal override void RemoveTreeNode(bool parentVersion, RadioIDEnum propStoreLength)
		{
			// Redraws only when the notified radio is the one shown.
			if (filterID != null && filterID.id == propStoreLength)
			{
				DetachMethod();
			}
		}

		private bool GenerateNetwork(XElement parentVersion)
		{
			// An element without this attribute makes .Value throw NullReferenceException.
			return parentVersion.Attribute(NetworkConverter.AttachTemplate(17463)).Value == EnableEditor.ToString();
		}
	}
}
