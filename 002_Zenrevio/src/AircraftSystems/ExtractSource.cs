/*
 * Seven source kinds valued 0 to 6; None marks the zero default.
 */
namespace AircraftSystems
{
	internal enum ExtractSource
	{
		None,
		FileSystem,
		Stream,
		ZipFile,
		WriteDelegate,
		JitStream,
		ZipOutputStream
	}
}
