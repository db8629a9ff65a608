namespace Annotations
{
	/// <summary>
	/// Navigation modes numbered 0 to 4, with NONE as the default.
	/// </summary>
	internal enum NavigationMode
	{
		NONE,
		OWNNAV,
		VECTORS_ROUTE,
		VECTORS_INTERCEPT_LEFT,
		VECTORS_INTERCEPT_RIGHT
	}
}
