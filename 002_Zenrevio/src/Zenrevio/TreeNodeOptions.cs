using LogicNP.CryptoLicensing;

namespace Zenrevio
{
	internal sealed class TreeNodeOptions
	{
		/// <summary>
		/// Shared CryptoLicense reference; it is null until some code creates one.
		/// </summary>
		internal static CryptoLicense parentVersion;
	}
}
