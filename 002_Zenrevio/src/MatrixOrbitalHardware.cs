/*
 * Describes a serial display hardware type to the base class and lists its ports. Port options are
 * built lazily from the serial port names present each time the sequence is enumerated.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using CyvoTor;

internal class MatrixOrbitalHardware : HardwareConstructor
{
	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetModuleName()
	{
		return "matrixOrbitalSupport";
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetDescription()
	{
		return "Matrix Orbital display support";
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string GetDriverName()
	{
		return "matrixorbital";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override IEnumerable<PortOption> GetPortOptions(HardwareEntry hardwareEntry, bool includeAll, IOElementType elementType)
	{
		int index = 0;
		// Default string ordering puts COM10 before COM3, so ports are not in numeric order.
		foreach (string current in SerialPort.GetPortNames().OrderBy(name => name))
		{
			// A name whose text after the first three characters is not an integer, such as a bare
			// COM, is skipped.
			if (!int.TryParse(current.Substring(3), out int result))
			{
				continue;
			}
			// The index counts only yielded ports: COM10, COMX and COM3 give positions 0 and 1.
			yield return new PortOption(current, result, index++);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry hardwareEntry)
	{
		return CyvoTor.GateSelectorEnum.DROPDOWN;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MatrixOrbitalHardware()
	{
	}
}
