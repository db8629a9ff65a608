using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static ICondition reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ProjectService
	{
		internal static ICondition parentVersion;
	}
}
