/*
 * Feeds the port selector with the system's serial port names as returned, without the sorting
 * that SerialPortConfigBase applies.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace AlteLin
{
	public abstract class SystemSerialPortConfig : PortSelectorConfig
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemSerialPortConfig()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IEnumerable<string> GetPortNames()
		{
			return SerialPort.GetPortNames();
		}
	}
}
