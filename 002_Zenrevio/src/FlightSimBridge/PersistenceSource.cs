/*
 * Where persisted settings are written to or read from, with None at zero.
 */
namespace FlightSimBridge
{
	internal enum PersistenceSource
	{
		None,
		ToFile,
		ToRegistry,
		FromAssembly
	}
}
