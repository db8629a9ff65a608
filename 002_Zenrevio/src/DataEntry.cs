using System;
using System.IO;
using System.Runtime.CompilerServices;

internal partial class DataEntry : DataRecordBase
{
	private string _dataPath;

	private string _identifier = Module1.bfy<string>(2802038578u);

	public DataEntry()
	{
		_dataPath = BuildPath(AppLocation.DataFolder, Module1.bfz<string>(511108191u));
	}

	internal static void DeleteFile(string path)
	{
		File.Delete(path);
	}

	internal static void InitializeArray(Array array, RuntimeFieldHandle field)
	{
		RuntimeHelpers.InitializeArray(array, field);
	}
}
