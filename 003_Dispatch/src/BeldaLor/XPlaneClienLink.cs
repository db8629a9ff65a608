namespace BeldaLor
{
	/// <summary>
	/// Holds the cloud renderer that Cloud.layers asks for the number of textures of a cloud type.
	/// The program that draws clouds sets cloudRenderer.
	/// </summary>
	internal static class XPlaneClienLink
	{
		internal static ICloudTextures cloudRenderer;
	}

	internal interface ICloudTextures
	{
		int textureCount(byte type);
	}
}
