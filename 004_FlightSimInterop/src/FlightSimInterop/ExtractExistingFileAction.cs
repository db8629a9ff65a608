/*
 * Choices for handling an existing file during extraction; Throw is zero and so the default.
 */
namespace FlightSimInterop
{
	internal enum ExtractExistingFileAction
	{
		Throw,
		OverwriteSilently,
		DoNotOverwrite,
		InvokeExtractProgressEvent
	}
}
