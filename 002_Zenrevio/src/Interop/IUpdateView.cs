namespace Interop
{
	/// <summary>
	/// The view an update service shows its progress in (IUpdateService.Apply, the installer's
	/// Status).
	/// </summary>
	internal interface IUpdateView
	{
	}
}
