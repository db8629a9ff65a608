/*
 * Describes a generic COM port or TCP driver with a fixed key and description, a text gate
 * selector and configuration support. Its display name comes from static state. The static
 * constructor runs before any member is used and sets the serial defaults: 115200 baud, 8 data
 * bits, no parity and one stop bit. It also sets a TCP port and two flags.
 */
using System.IO.Ports;
using System.Runtime.CompilerServices;
using CyvoTor;
namespace HardwareDrivers
{
	internal class GenericComPortDriver : HardwareDriverBase
	{
		private static int baudRate;

		private static int dataBits;

		private static Parity parity;

		private static StopBits stopBits;

		private static string driverName;

		private static int tcpPort;

		private static bool primaryFlag;

		private static bool secondaryFlag;

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetKey()
		{
			return "genericCOMportSupport";
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDisplayName()
		{
			// Unlike the key and description, the name is read from the static field set in the
			// static constructor. Every instance therefore reports the same value.
			return driverName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetDescription()
		{
			return "Generic COM port/TCP driver";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return CyvoTor.GateSelectorEnum.TEXT;
		}

		public override bool HasConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GenericComPortDriver()
		{
		}

		static GenericComPortDriver()
		{
			baudRate = 115200;
			dataBits = 8;
			parity = Parity.None;
			stopBits = StopBits.One;
			driverName = "genericCOMport";
			tcpPort = 8091;
			primaryFlag = true;
			secondaryFlag = false;
		}
	}
}
