namespace Annotations
{
	/// <summary>
	/// Owner kinds numbered 0 to 2, with Unknown as the default.
	/// </summary>
	internal enum ObjectOwnerKind
	{
		Unknown,
		Object,
		Client
	}
}
