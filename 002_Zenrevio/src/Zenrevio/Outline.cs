namespace Zenrevio
{
	internal sealed class Outline
	{
		internal static readonly Outline parentVersion;
	}
}
