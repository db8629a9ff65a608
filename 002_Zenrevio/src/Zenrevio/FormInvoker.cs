/*
 * Creates an array of ObdeTro.XDataRef<string> of the given length with default slots; negative
 * lengths throw OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FormInvoker
	{
		internal static ObdeTro.XDataRef<string>[] DisableDisk(int parentVersion)
		{
			return new ObdeTro.XDataRef<string>[parentVersion];
		}
	}
}
