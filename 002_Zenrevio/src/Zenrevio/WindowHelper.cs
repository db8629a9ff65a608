using LogicNP.CryptoLicensing;
using CyvoTor;
using Structura.Shared.Connection;

namespace Zenrevio
{
	internal sealed class WindowHelper
	{
		/// <summary>
		/// Unlike its neighbours, this field is a private instance field, not a static.
		/// </summary>
		private PathTree parentVersion;
	}
}
