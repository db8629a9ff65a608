/*
 * Four overwrite choices; Throw is zero and therefore the default value.
 */
namespace AircraftSystems
{
	internal enum ExtractOverwriteMode
	{
		Throw,
		OverwriteSilently,
		DoNotOverwrite,
		InvokeExtractProgressEvent
	}
}
