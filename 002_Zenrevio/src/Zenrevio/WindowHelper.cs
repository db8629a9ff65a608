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

		/// <summary>The light entity that the flap and slat lights' test mode lights alone (FunctionSettings).</summary>
		internal static ObdeTro.GlobalEntityEnum AttachTemplate;
	}
}
