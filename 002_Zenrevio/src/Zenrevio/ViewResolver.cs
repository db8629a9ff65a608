using FSUIPC;
using Ionic.Zip;
using CyvoTor;
using System.Threading;

namespace ZenreVio
{
	internal sealed class ViewResolver
	{
		/// <summary>
		/// Shared threading Timer; its callbacks run on pool threads, and it must be disposed to
		/// stop.
		/// </summary>
		internal static System.Threading.Timer parentVersion;
	}
}
