/*
 * Choices for handling an existing target. Throw is 0, so it is the default value.
 */
namespace FlightSimBridge;

internal enum OverwriteMode
{
	Throw,
	OverwriteSilently,
	DoNotOverwrite,
	InvokeExtractProgressEvent
}
