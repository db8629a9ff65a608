/*
 * Callback that receives an entry name and the stream for that entry.
 */
using System.IO;


namespace App.Diagnostics {
internal delegate void EntryWriterHandler(string entryName,Stream stream); }
