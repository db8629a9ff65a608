using System;
using System.IO;

/// <summary>
/// The program's data folders (navigation database, terrain tiles), beside the executable.
/// </summary>
internal static class DataPaths
{
    internal enum Folder
    {
        Database,
        Terrain
    }

    internal static string GetFolder(Folder folder)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.ToString());
    }
}
