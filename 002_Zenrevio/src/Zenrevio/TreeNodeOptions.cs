using LogicNP.CryptoLicensing;

namespace ZenreVio
{
	internal sealed class TreeNodeOptions
	{
		/// <summary>
		/// Shared CryptoLicense reference; it is null until some code creates one.
		/// </summary>
		internal static CryptoLicense parentVersion;
	}
}
