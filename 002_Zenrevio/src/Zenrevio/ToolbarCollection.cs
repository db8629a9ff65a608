namespace ZenreVio
{
	/// <summary>
	/// Implementers must allow both reading and writing the DisableDisk string.
	/// </summary>
	internal interface ToolbarCollection
	{

		string DisableDisk
		{
			get; set;
		}
	}
}
