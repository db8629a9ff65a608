/*
 * Returns a Stream for the entry named by entryName.
 */
using System.IO;

namespace Dispatch
{
	internal delegate Stream EntryStreamOpener(string entryName);
}
