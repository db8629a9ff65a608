using BeldaLor;
using ObdeTro;
using System.Net.Http;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TemplateInfo
	{
		internal static readonly TemplateInfo parentVersion;
	}
}
