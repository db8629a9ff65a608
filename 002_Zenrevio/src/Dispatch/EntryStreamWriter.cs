/*
 * Receives an entry name together with a Stream for that entry.
 */
using System.IO;

namespace Dispatch
{
	internal delegate void EntryStreamWriter(string entryName, Stream stream);
}
