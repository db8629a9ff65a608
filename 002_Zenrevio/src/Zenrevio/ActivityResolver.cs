/*
 * Converts an object to TextBox with as, yielding null for any other type.
 */
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class ActivityResolver
	{
		internal static TextBox DisableDisk(object value)
		{
			return value as TextBox;
		}
	}
}
