// The half of Bus that is in no source file: written from its callers.
using System;

namespace AlteLin
{
	public partial class Bus
	{
		/// <summary>A bus shown on its own passes power to no children (SelectChildren).</summary>
		public bool IsVisible;

		/// <summary>The bus voltage: its nominal voltage while powered.</summary>
		public double GetLatitude()
		{
			return Powered ? NominalVoltage : 0;
		}

		/// <summary>The "Ampere" readout: the current the bus carries.</summary>
		private double ReadAmperes(out int factor)
		{
			factor = 1;
			return GetLongitude();
		}

		/// <summary>The "Volt" readout.</summary>
		private double ReadVolts(out int factor)
		{
			factor = 1;
			return GetLatitude();
		}

		/// <summary>Numbers are shown with the invariant format, as the systems network writes them.</summary>
		private IFormatProvider GetFormatProvider()
		{
			return CyvoTor.Util.floatFormat;
		}
	}
}
