using _S8p927XkgK16NjztRF2RF6ANIY;

class CrashLogStore
{
	/// <summary>
	/// Shared by the whole process and created when the type is first used.
	/// </summary>
	private static readonly Logger crashLog = new Logger("crashlog");

	/// <summary>
	/// Both values start empty rather than null, so readers can concatenate them before anything is
	/// set.
	/// </summary>
	private static string reportVersion = "";
	/// <summary>
	/// NoInlining keeps these accessors as real calls.
	/// </summary>
	public static string ReportVersion {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => reportVersion; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => reportVersion = value; }

	private static string reportName = "";
	public static string ReportName {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => reportName; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => reportName = value; }
}
