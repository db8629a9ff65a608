namespace ZenreVio
{
	internal sealed class Outline
	{
		internal static readonly Outline parentVersion;
	}
}
