using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// The method returns a sequence that callers enumerate; the interface fixes no order.
	/// </summary>
	internal interface PaneEditor
	{
		System.Collections.Generic.IEnumerable<ConfigCollection> ViewResource();
	}
}
