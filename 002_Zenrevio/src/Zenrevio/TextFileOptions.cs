using CyvoTor;
using Ionic.Zip;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TextFileOptions
	{
		internal static readonly TextFileOptions parentVersion;
	}
}
