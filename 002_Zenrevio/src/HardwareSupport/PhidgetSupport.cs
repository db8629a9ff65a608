/*
 * Adapts Phidget boards to the hardware layer: it names the support, reports it as supported and
 * lists the selectable ports of an entry. Binding checks, gate selection, loading and saving
 * config, reset and view creation are each passed to a handler fetched by number from
 * Module1.Invoke. IsBound and the static IsAddressKnown share one handler, so an address counts as
 * bound exactly when that lookup knows it. The port list is produced lazily, and each option value
 * encodes the encoder mode or the input kind.
 */
using System.Collections.Generic;
using System.Text;
using CyvoTor;

namespace HardwareSupport
{
	internal partial class PhidgetSupport : HardwareSupportBase
	{
		public override IPanelView createImplementor(int id)
		{
			try
			{
				return ((PhidgetSupport.CreateImplementorHandler)(object)Module1.Invoke.Invoke(5181)).Invoke(this, id);
			}
			catch
			{
				throw;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetKey()
		{
			return "phidget";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetSupportName()
		{
			return "phidgetSupport";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public override string GetDisplayName()
		{
			return "Phidgets support";
		}
		public override bool IsSupported3
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// This is constant and does not depend on any entry or on the loaded config.
				return true;
			}
		}
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			try
			{
				return ((PhidgetSupport.NeedGateSelectorHandler)(object)Module1.Invoke.Invoke(5182)).Invoke(this, entry);
			}
			catch
			{
				throw;
			}
		}
		public override bool CanBind(HardwareAddress address, IOElementType elementType)
		{
			try
			{
				return ((PhidgetSupport.SupportsElementHandler)(object)Module1.Invoke.Invoke(5183)).Invoke(this, address, elementType);
			}
			catch
			{
				throw;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool IsBound(HardwareAddress address)
		{
			return IsAddressKnown(address);
		}
		public static bool IsAddressKnown(HardwareAddress address)
		{
			try
			{
				return ((PhidgetSupport.IsAddressKnownHandler)(object)Module1.Invoke.Invoke(5184)).Invoke(address);
			}
			catch
			{
				throw;
			}
		}
		public override System.Collections.Generic.IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isInput, IOElementType elementType)
		{
			// Encoders: with no digital inputs, each channel gives one option. Otherwise channel c
			// uses pins 2c and 2c+1 and gives three options, whose values add bit 64 for 2x or bit
			// 128 for 4x. For example, channel 1 yields the values 1, 65 and 129, and the index
			// keeps counting across channels, with channel 0 taking 0 to 2 and channel 1 taking 3
			// to 5.
			if (elementType == IOElementType.ENCODER)
			{
				int index = 0;
				for (int channel = 0; channel < entry.encoders; channel++)
				{
					if (entry.inputs == 0)
					{
						yield return new PortOption("Encoder " + channel, channel, index++);
					}
					else
					{
						int firstPin = channel * 2;
						int secondPin = firstPin + 1;
						yield return new PortOption("Encoder (1x) on pin " + firstPin + " & " + secondPin, channel, index++);
						yield return new PortOption("Encoder (2x) on pin " + firstPin + " & " + secondPin, channel | 64, index++);
						yield return new PortOption("Encoder (4x) on pin " + firstPin + " & " + secondPin, channel | 128, index++);
					}
				}
			}
			else if (isInput || elementType == IOElementType.ANALOG)
			{
				int index = 0;
				// Analog requests skip the digital inputs, and the shared index continues from the
				// digital options into the analog ones.
				if (elementType != IOElementType.ANALOG)
				{
					for (int channel = 0; channel < entry.inputs; channel++)
					{
						yield return new PortOption("Digital input " + channel, channel, index++);
					}
				}
				for (int channel = 0; channel < entry.analog; channel++)
				{
					// Analog channels are stored one-based in the upper byte, so analog 0 gives
					// 256 and analog 2 gives 768. These values stay distinct from digital channel
					// numbers while there are fewer than 256 inputs.
					yield return new PortOption("Analog input " + channel, (channel + 1) << 8, index++);
				}
			}
			else if (elementType != IOElementType.GAUGE || entry.gauge)
			{
				foreach (PortOption option in base.GetPortOptions(entry, isInput, elementType))
				{
					yield return option;
				}
			}
		}
		public override void loadConfig(System.Xml.Linq.XElement config)
		{
			try
			{
				((PhidgetSupport.LoadConfigHandler)(object)Module1.Invoke.Invoke(5186)).Invoke(this, config);
			}
			catch
			{
				throw;
			}
		}
		public override void Reset()
		{
			try
			{
				((PhidgetSupport.InitializeHandler)(object)Module1.Invoke.Invoke(5187)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		public override System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> createConfig()
		{
			try
			{
				return ((PhidgetSupport.CreateConfigHandler)(object)Module1.Invoke.Invoke(5188)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		public PhidgetSupport()
		{
			// Both limits are fixed at 50 for every instance as soon as it is constructed.
			portCapacity = 50;
			maxPortOptions = 50;
		}
	}
}
