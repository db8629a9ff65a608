/*
 * Configures a DirectInput-backed hardware family: when enabled it creates its implementor through
 * DirectInputLayer, and it lists the ports a hardware entry offers. Analog elements get two
 * options per axis, the plain one and a variant whose port value has bit 0x100 set. Axis names
 * come from DirectInputLayer.joystickAxes when the entry's serial ID is registered there, and are
 * generated from the analog count otherwise.
 */
using ValvaFen;
using CyvoTor;
using System.Collections;
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class ConfigList : CheckBoxConfigurator
	{
		public ConfigList()
		{
		}

		public override IHardwareImplementor createImplementor(int instance)
		{
			// While the option is unchecked this returns null, so callers must handle a missing
			// implementor.
			if (!this.enabled)
			{
				return null;
			}
			return DirectInputLayer.create(Hal.instance);
		}

		public override string xmlName
		{
			get
			{
				return NetworkConverter.AttachTemplate(46305);
			}
		}

		public override string configDescription
		{
			get
			{
				return NetworkConverter.AttachTemplate(46342);
			}
		}

		public override string Family
		{
			get
			{
				return NetworkConverter.AttachTemplate(46409);
			}
		}

		public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
		{
			if (type != IOElementType.SWITCH)
			{
				int optionIndex = 0;
				// Registered axis lists take priority; e.g. axis 2 yields port values 2 and 258 (2
				// | 0x100) with option indexes 4 and 5, since optionIndex counts both entries.
				if (DirectInputLayer.joystickAxes.ContainsKey(entry.serialID))
				{
					int axisIndex = 0;
					foreach (JoystickAxis axis in DirectInputLayer.joystickAxes[entry.serialID])
					{
						yield return new PortOption(axis.name, axisIndex, optionIndex++);
						yield return new PortOption(ComponentInfo.DisableDisk(axis.name, NetworkConverter.AttachTemplate(220797)), axisIndex | 0x100, optionIndex++);
						axisIndex++;
					}
				}
				else
				{
					for (int analogIndex = 0; analogIndex < entry.analog; analogIndex++)
					{
						yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(220814), analogIndex), analogIndex, optionIndex++);
						yield return new PortOption(ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(220814), analogIndex, NetworkConverter.AttachTemplate(220797)), analogIndex | 0x100, optionIndex++);
					}
				}
			}
			else
			{
				// For switches the port value and the option index are both the zero-based input
				// number, while the label shows that number plus one.
				for (int inputIndex = 0; inputIndex < entry.inputs; inputIndex++)
				{
					yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(220782), inputIndex + 1), inputIndex, inputIndex);
				}
			}
		}

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return GateSelectorEnum.ENGINES;
		}
	}
}
