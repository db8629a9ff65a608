namespace Annotations
{
	/// <summary>
	/// Label kinds numbered 0 to 2, with String as the default.
	/// </summary>
	internal enum LabelKind
	{
		String,
		Symbol,
		DefaultValue
	}
}
