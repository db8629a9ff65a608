using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MethodList
	{
		internal static readonly MethodList parentVersion;
	}
}
