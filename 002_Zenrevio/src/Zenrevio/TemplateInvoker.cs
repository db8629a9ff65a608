using CyvoTor;

namespace ZenreVio
{
	internal sealed class TemplateInvoker
	{
		/// <summary>
		/// Shared static TermProc reference; it is null until some code assigns it.
		/// </summary>
		internal static TermProc parentVersion;
	}
}
