namespace ZenreVio.Systems
{
	/// <summary>
	/// The radio receivers' texts. Their texts are in no file: each constant holds its own name as a key.
	/// </summary>
	internal static class TextResources
	{
		internal const string VorReceiverDisplayName = "VorReceiverDisplayName";
	}
}
