namespace Interop
{
	/// <summary>
	/// The kind of a route entry (RouteEntry.Kind), marshalled as a 32-bit value. Its values are in
	/// no file.
	/// </summary>
	internal enum EntryKind
	{
	}
}
