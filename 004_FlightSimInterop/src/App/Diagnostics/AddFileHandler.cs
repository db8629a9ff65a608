/*
 * Callback that adds a local file to an archive under a given name and returns the new entry.
 */
namespace App.Diagnostics {
internal delegate ArchiveEntry AddFileHandler(string localFileName, string fileNameInArchive); }
