/*
 * Allocates a DataGridViewColumn array of the given length, every slot null.
 */
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class BookmarkStream
	{
		internal static DataGridViewColumn[] DisableDisk(int length)
		{
			return new DataGridViewColumn[length];
		}
	}
}
