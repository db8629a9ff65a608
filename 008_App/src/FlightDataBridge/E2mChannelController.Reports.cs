using System;
using System.Collections.Generic;

namespace FlightDataBridge
{
	/// <summary>The other half of E2mChannelController. The reports it builds are not in the source.</summary>
	internal partial class E2mChannelController
	{
		private Dictionary<string, object> BuildReport(int kind)
		{
			throw new NotSupportedException("E2mChannelController.BuildReport is not in the source");
		}
	}
}
