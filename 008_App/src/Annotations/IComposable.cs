namespace Annotations
{
	/// <summary>
	/// Compose takes another IComposable and returns an IComposable, so a result can be composed
	/// again.
	/// </summary>
	internal interface IComposable
	{
		IComposable Compose(IComposable other);
	}
}
