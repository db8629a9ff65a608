/*
 * Drives a device reached through GFDev.dll. It keeps an ordered list of radio IDs and one
 * selected position in that list. IncreaseQueue polls the device's two knobs and its button byte.
 * A new button press steps the selection, and knob movement goes to the selected radio's object
 * from PathTree.EditClient.currentId. DetachMethod is the one routine that redraws the alpha and
 * numeric texts, and it runs after every change of list, selection, enable flag or radio value.
 * DeployStub fills the list from XML or from names, and ClearStore writes it back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using BeldaLor;

namespace ZenreVio
{
	internal sealed class FunctionOptions : AssistantSettings
	{
		private bool namesHandle;
		/// <summary>
		/// Index of the selected radio in parentMessage; it wraps to 0 when it would run past the
		/// end.
		/// </summary>
		private int propStoreMap;
		/// <summary>
		/// Button byte seen on the previous poll, so a press is acted on once rather than on every
		/// poll while held.
		/// </summary>
		private byte nodeAvailable;

		[DllImport("GFDev.dll", EntryPoint = "GF46_GetControlVals", CallingConvention = CallingConvention.Cdecl)]
		private static extern int PublishMenuItem(int parentVersion, out short propStoreLength, out short keywordsMap, out byte dataAvailable);

		[DllImport("GFDev.dll", EntryPoint = "GF46_SetAlpha", CallingConvention = CallingConvention.Cdecl)]
		private static extern int ChangeStore(int parentVersion, string propStoreLength);

		[DllImport("GFDev.dll", EntryPoint = "GF46_SetNumeric", CallingConvention = CallingConvention.Cdecl)]
		private static extern int PrintDirectory(int parentVersion, string propStoreLength);

		/// <summary>
		/// Radio IDs the button cycles through, in the order DeployStub read them.
		/// </summary>
		internal List<RadioIDEnum> parentMessage = new List<RadioIDEnum>();
		/// <summary>
		/// When false, DetachMethod blanks both texts instead of showing a radio.
		/// </summary>
		private bool addressCollection = true;

		public FunctionOptions(string parentVersion, ushort propStoreLength) : base(parentVersion, propStoreLength)
		{
		}

		public static string[] DetachWindow()
		{
			string[] names = new string[7];
			names[0] = NetworkConverter.AttachTemplate(49072);
			names[1] = NetworkConverter.AttachTemplate(49036);
			names[2] = NetworkConverter.AttachTemplate(49090);
			names[3] = NetworkConverter.AttachTemplate(49054);
			names[4] = NetworkConverter.AttachTemplate(49005);
			names[5] = NetworkConverter.AttachTemplate(48974);
			names[6] = NetworkConverter.AttachTemplate(102700);
			return names;
		}

		internal override string CopyImage
		{
			get { return NetworkConverter.AttachTemplate(102709); }
		}

		public override void IncreaseQueue(out int? parentVersion, out int? propStoreLength)
		{
			short outerKnob, innerKnob;
			byte button;
			PublishMenuItem(activePath, out outerKnob, out innerKnob, out button);
			parentVersion = null;
			propStoreLength = null;
			// Acts only on a change to a nonzero byte. For example, going from 0 to 1 advances the
			// selection, holding at 1 does nothing, and going from 1 to 0 does nothing. With three
			// radios, index 2 becomes 3 and wraps to 0; with an empty list the index also lands on
			// 0.
			if (nodeAvailable != button && button != 0)
			{
				propStoreMap++;
				if (propStoreMap >= parentMessage.Count)
				{
					propStoreMap = 0;
				}
				DetachMethod();
			}
			// The Count check keeps an empty list from being indexed; the wrap above and in
			// DetachMethod keeps propStoreMap in range otherwise.
			if (outerKnob != 0 && parentMessage.Count > 0)
			{
				PathTree.EditClient.currentId[parentMessage[propStoreMap]].ViewResource(outerKnob, true);
				DetachMethod();
			}
			if (innerKnob != 0 && parentMessage.Count > 0)
			{
				PathTree.EditClient.currentId[parentMessage[propStoreMap]].AttachRegistry(innerKnob, true);
				DetachMethod();
			}
			nodeAvailable = button;
		}

		internal override void RemoveTreeNode(bool parentVersion, RadioIDEnum propStoreLength)
		{
			// Redraws only for a notification about the radio currently selected; the bound check
			// covers an index left over from a longer list.
			if (parentVersion && propStoreMap < parentMessage.Count && propStoreLength == parentMessage[propStoreMap])
			{
				DetachMethod();
			}
		}

		/// <summary>
		/// Checks run in order: disabled shows blank, an empty list shows a fixed label with
		/// EnableEditor padded to six, and otherwise it shows the selected radio's ID name and
		/// active value.
		/// </summary>
		private void DetachMethod()
		{
			if (!addressCollection)
			{
				ChangeStore(activePath, "");
				PrintDirectory(activePath, "");
				return;
			}
			if (parentMessage.Count == 0)
			{
				ChangeStore(activePath, NetworkConverter.AttachTemplate(102720));
				PrintDirectory(activePath, EnableEditor.ToString().PadLeft(6));
				return;
			}
			if (propStoreMap >= parentMessage.Count)
			{
				propStoreMap = 0;
			}
			QueueConverter radio = PathTree.EditClient.currentId[parentMessage[propStoreMap]];
			ChangeStore(activePath, parentMessage[propStoreMap].ToString());
			string frequency = radio.activeString;
			// The width of six counts the text without the characters matching
			// AttachTemplate(4803); a five-character value with none of them gets one leading
			// space.
			int padding = 6 - frequency.Replace(NetworkConverter.AttachTemplate(4803), "").Length;
			PrintDirectory(activePath, "".PadLeft(padding) + radio.activeString);
		}

		/// <summary>
		/// True shows a fixed label with EnableEditor in place of the radio; false restores the
		/// normal display.
		/// </summary>
		public override void CloseView(bool parentVersion)
		{
			namesHandle = parentVersion;
			if (parentVersion)
			{
				ChangeStore(activePath, NetworkConverter.AttachTemplate(102727));
				PrintDirectory(activePath, EnableEditor.ToString().PadLeft(6));
				return;
			}
			DetachMethod();
		}

		public override string ToString()
		{
			return string.Format(NetworkConverter.AttachTemplate(102736), EnableEditor);
		}

		protected override IEnumerable<XElement> ClearStore()
		{
			yield return new XElement(NetworkConverter.AttachTemplate(102759),
				new XAttribute(NetworkConverter.AttachTemplate(17463), EnableEditor),
				parentMessage.Select(radio => new XElement(NetworkConverter.AttachTemplate(83839), radio.ToString())));
		}

		internal override void DeployStub(XElement parentVersion)
		{
			parentMessage.Clear();
			// Takes only the elements whose attribute matches this instance, as checked by
			// CloneAssistant.
			IEnumerable<string> radioNames = parentVersion.Elements(NetworkConverter.AttachTemplate(102759))
				.Where(CloneAssistant)
				.Elements(NetworkConverter.AttachTemplate(83839))
				.Select(element => element.Value);
			foreach (string radioName in radioNames)
			{
				// Matching ignores case; an unknown name makes Enum.Parse throw, leaving the list
				// holding only the names read before it.
				RadioIDEnum radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioName, true);
				parentMessage.Add(radio);
			}
			DetachMethod();
		}

		internal void DeployStub(List<string> parentVersion)
		{
			parentMessage.Clear();
			foreach (string radioName in parentVersion)
			{
				RadioIDEnum radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioName, true);
				parentMessage.Add(radio);
			}
			DetachMethod();
		}

		public override void ViewResource()
		{
			base.ViewResource();
			// Clears both texts after the base call.
			ChangeStore(activePath, "");
			PrintDirectory(activePath, "");
		}

		protected override void CloseSymbol(bool parentVersion)
		{
			// Stores the flag before redrawing, because DetachMethod reads it.
			addressCollection = parentVersion;
			DetachMethod();
		}

		private bool CloneAssistant(XElement parentVersion)
		{
			// An element without this attribute makes .Value throw NullReferenceException.
			return parentVersion.Attribute(NetworkConverter.AttachTemplate(17463)).Value == EnableEditor.ToString();
		}
	}
}
