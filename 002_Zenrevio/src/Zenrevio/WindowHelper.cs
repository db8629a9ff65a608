using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class WindowHelper
	{
		/// <summary>
		/// Unlike its neighbours, this field is a private instance field, not a static.
		/// </summary>
		private PathTree parentVersion;
	}
}
