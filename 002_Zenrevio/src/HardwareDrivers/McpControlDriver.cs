/*
 * Describes a driver that syncs control-load axes with system axes and offers its gates through a
 * dropdown. GetPortOptions is an iterator. For element types other than analog it yields nothing.
 * For analog it yields one option for each axis address held by the shared loader instance, in the
 * order the address dictionary returns its values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CyvoTor;
namespace HardwareDrivers
{
	internal class McpControlDriver : HardwareDriverBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetKey()
		{
			return "MCPControlLoad";
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDescription()
		{
			return "MCP Control Loading axis inputs";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetDisplayName()
		{
			return "MCPControlLoad";
		}

		public override string Tooltip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "Used to sync control load axis with system axis";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return CyvoTor.GateSelectorEnum.DROPDOWN;
		}

		public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool flag, IOElementType elementType)
		{
			// Any non-analog element type ends the sequence at once, so the caller gets an empty
			// list of options.
			if (elementType != IOElementType.ANALOG)
			{
				yield break;
			}
			// The index counts the options yielded. Three addresses give indices 0, 1 and 2,
			// whatever their port values.
			int index = 0;
			// Because the method is a deferred iterator, the loader's addresses are read when the
			// caller enumerates the result, not when the method is called.
			foreach (HardwareAddress address in McpControlLoader.Instance.AxisAddresses.Values)
			{
				yield return new PortOption(address.portString, address.port, index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public McpControlDriver()
		{
		}
	}
}
