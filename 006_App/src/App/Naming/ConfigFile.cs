/*
 * Writes a config document through a temporary file. If the target file is missing, the temporary
 * file is moved into place. If the content is byte-for-byte identical, the temporary file is
 * dropped and nothing else happens. Otherwise the temporary file replaces the target and the old
 * copy is kept as a backup. ConfigReporter runs only when the file was actually created or
 * replaced.
 */
using System.IO;
using System.Xml.Linq;

namespace App.Naming;

internal static class ConfigFile
{
	public const string FileName = "config.xml";
	private const string BackupFileName = "config-old.xml";
	private const string TempFileName = "config-temp.xml";

	public static void Save(XDocument document)
	{
		// All three names are relative, so the files land in the process's current directory.
		document.Save(TempFileName);

		if (!File.Exists(FileName))
		{
			File.Move(TempFileName, FileName);
		}
		else if (AreEqual(FileName, TempFileName))
		{
			File.Delete(TempFileName);
			return;
		}
		else
		{
			// Any earlier backup file is overwritten.
			File.Replace(TempFileName, FileName, BackupFileName);
		}

		new ConfigReporter().Run();
	}

	static bool AreEqual(string path1, string path2)
	{
		using (var br1 = new BinaryReader(File.OpenRead(path1)))
		using (var br2 = new BinaryReader(File.OpenRead(path2)))
		{
			long length = br1.BaseStream.Length;
			if (length != br2.BaseStream.Length) return false;
			return AreEqual(br1, br2, length);
		}
	}

	static bool AreEqual(BinaryReader reader1, BinaryReader reader2, long length)
	{
		// Compares eight bytes at a time and then the remainder; a length of 19 gives 2 longs and
		// 3 bytes.
		long longCount = length / 8L;
		long byteCount = length % 8L;

		for (int i = 0; i < longCount; i++)
		{
			if (reader1.ReadInt64() != reader2.ReadInt64()) return false;
		}

		for (int i = 0; i < byteCount; i++)
		{
			if (reader1.ReadByte() != reader2.ReadByte()) return false;
		}

		return true;
	}
}
