namespace Annotations
{
	/// <summary>
	/// Line styles numbered 0 to 5, with Solid as the default and Custom last.
	/// </summary>
	internal enum LineStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
		Custom
	}
}
