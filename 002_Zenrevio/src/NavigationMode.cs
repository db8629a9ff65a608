/// <summary>
/// Five modes: NONE, OWNNAV, route vectors, and left or right intercept vectors.
/// </summary>
internal enum NavigationMode
{
	NONE,
	OWNNAV,
	VECTORS_ROUTE,
	VECTORS_INTERCEPT_LEFT,
	VECTORS_INTERCEPT_RIGHT
}
