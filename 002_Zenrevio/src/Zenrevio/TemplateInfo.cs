using BeldaLor;
using ObdeTro;
using System.Net.Http;
using Structura.Shared.Native;

namespace Zenrevio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TemplateInfo
	{
		internal static readonly TemplateInfo parentVersion;
	}
}
