/*
 * Models an IOCP server hardware module that keeps a list of row-control sets, each holding
 * server, port and digits text boxes. Reset2 appends a set, and createConfig turns each set into
 * one XML element.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;

internal partial class IocpGateway : HardwareModuleBase, IDisplayTarget
{
	private partial class EntryRowControls
	{
		public EntryRowControls()
		{
			serverBox = new TextBox();
			portBox = new TextBox();
			digitsBox = new TextBox();
			serverBox.Width = 100;
			portBox.Width = 38;
			digitsBox.Width = 30;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetProtocolName()
	{
		return "iocp";
	}

	public IocpGateway()
	{
		entries = new List<EntryRowControls>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetEntryCount()
	{
		return entries.Count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset2()
	{
		// Existing rows are kept; each call only appends one, so GetEntryCount rises by one.
		entries.Add(new EntryRowControls());
	}

	public override IEnumerable<XElement> createConfig()
	{
		foreach (EntryRowControls current in entries)
		{
			XElement xElement = new XElement(ModuleCategory);
			// A row with a null server or port still yields an element, just without attributes,
			// so the output always has exactly one element per row.
			if (current.server != null && current.port != null)
			{
				xElement.Add(new XAttribute("server", current.server));
				xElement.Add(new XAttribute("port", current.port));
				xElement.Add(new XAttribute("use5DigitsComNav", current.use5DigitsComNav));
			}
			// Because of yield, elements are built only as the caller enumerates, reading each
			// row's values at that moment.
			yield return xElement;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetDisplayName()
	{
		return "IOCP";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetTitle()
	{
		return "IOCP Server";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry g)
	{
		return CyvoTor.GateSelectorEnum.SIOCVAR;
	}
}
