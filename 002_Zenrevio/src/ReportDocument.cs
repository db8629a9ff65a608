using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal partial class ReportDocument
{
	private string title = string.Empty;
	private string author = string.Empty;
	/// <summary>
	/// Both dates start at DateTime.MinValue until assigned.
	/// </summary>
	private DateTime createdDate = DateTime.MinValue;

	private DateTime modifiedDate = DateTime.MinValue;

	internal ArrayList entryOrder; // keep entry sort order
	internal Hashtable MetadataTable;

	internal string FileName = string.Empty;

	private int level = 0;

	private string department = string.Empty;
	private string category = string.Empty;
	private float ratio = .0f;
	private float scale = .0f;

	/// <summary>
	/// Static, so one value is shared by every ReportDocument rather than kept per document.
	/// </summary>
	internal static DateTime LastSentTime;
	internal SoftwareLicense SettingsStore;

	/// <summary>
	/// All other setup is left to Initialize, so construction and any reset share one path.
	/// </summary>
	public ReportDocument()
	{
		Initialize();
	}

	public string Title
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return title; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { title = value; }
	}

	public string Author
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return author; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { author = value; }
	}

	public DateTime CreatedDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return createdDate; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { createdDate = value; }
	}

	public DateTime ModifiedDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return modifiedDate; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { modifiedDate = value; }
	}

	public int Level
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return level; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { level = value; }
	}

	public string Department
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return department; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { department = value; }
	}

	public string Category
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return category; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { category = value; }
	}

	/// <summary>
	/// The value is stored as given and not checked. It defaults to 0 until assigned.
	/// </summary>
	public float Ratio
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return ratio; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { ratio = value; }
	}

	public float Scale
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return scale; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { scale = value; }
	}

	/// <summary>
	/// This returns the live table, not a copy, so a caller's change alters this document's
	/// metadata. There is no setter, so callers cannot swap in another table.
	/// </summary>
	public IDictionary Metadata
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return MetadataTable; }
	}

	/// <summary>
	/// There is no setter; the store is reached only through the SettingsStore field.
	/// </summary>
	public SoftwareLicense Settings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return SettingsStore; }
	}
}
