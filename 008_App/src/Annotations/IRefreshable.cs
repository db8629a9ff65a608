namespace Annotations
{
	/// <summary>
	/// One parameterless Refresh operation with no result.
	/// </summary>
	internal interface IRefreshable
	{
		void Refresh();
	}
}
