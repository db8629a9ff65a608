using CyvoTor;
using BeldaLor;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static TemplateOptions reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class RegistryDictionary
	{
		internal static TemplateOptions parentVersion;
	}
}
