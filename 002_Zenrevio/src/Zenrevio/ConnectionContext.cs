/*
 * Holds six analog elements named Standby ATT, PITCH, HDG, SLIP, N1 and MAINTENANCE LIGHT. All are
 * in the Misc domain with a range of -1000 to 1000.
 */
using BeldaLor;
using ObdeTro;
using GalveVio;

namespace ZenreVio
{
	internal sealed class ConnectionContext
	{
		public CyvoTor.AnalogElement parentVersion;
		public CyvoTor.AnalogElement propStoreLength;
		public CyvoTor.AnalogElement keywordsMap;
		public CyvoTor.AnalogElement dataAvailable;
		public CyvoTor.AnalogElement activePath;
		public CyvoTor.AnalogElement managerLength;
		/// <summary>
		/// Every element gets the same range and the same null and false settings, so only the name
		/// tells them apart.
		/// </summary>
		public ConnectionContext()
		{
			parentVersion = new CyvoTor.AnalogElement("Standby ATT", Domain.Misc, null, -1000, 1000, false, null);
			propStoreLength = new CyvoTor.AnalogElement("Standby PITCH", Domain.Misc, null, -1000, 1000, false, null);
			keywordsMap = new CyvoTor.AnalogElement("Standby HDG", Domain.Misc, null, -1000, 1000, false, null);
			dataAvailable = new CyvoTor.AnalogElement("Standby SLIP", Domain.Misc, null, -1000, 1000, false, null);
			activePath = new CyvoTor.AnalogElement("Standby N1", Domain.Misc, null, -1000, 1000, false, null);
			managerLength = new CyvoTor.AnalogElement("MAINTENANCE LIGHT", Domain.Misc, null, -1000, 1000, false, null);
		}
	}
}
