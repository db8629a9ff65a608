namespace CyvoTor
{
	/// <summary>
	/// Numbering starts at 1, so default(StatusBarStatus), which is 0, names no light.
	/// </summary>
	internal enum StatusBarStatus
	{
		Green = 1,
		Amber = 2,
		Red = 3,
		None = 4
	}
}
