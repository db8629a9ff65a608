using System.CodeDom.Compiler;

namespace ZenreVio
{
	/// <summary>
	/// Public interface; changing its members breaks every outside implementer.
	/// </summary>
	public interface PackageSettings
	{
		DeviceQueue[] CloseView();

		string ID
		{
			get;
		}
	}
}
