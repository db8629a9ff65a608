using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

/// <summary>
/// Installer behind IUpdateService. Nearly every member forwards to a delegate that Module1.Invoke
/// returns for a fixed integer index, so the real behaviour lives behind that table. Each index is
/// cast to one delegate type, and a mismatch between index and type throws InvalidCastException at
/// call time.
/// </summary>
internal class UpdateInstaller : IUpdateService
{
	/// <summary>
	/// Leftover cleanup runs before the activation check, so stale files are removed even when
	/// construction then fails because activation is missing.
	/// </summary>
	public UpdateInstaller(IUpdateHost host)
	{
		this.host = host;

		// Any failure during cleanup (missing file, lock, access denied) is swallowed, so
		// leftovers can never stop the installer from being built.
		try
		{
			if (UpdateInstaller.FileExists(Module1.bfv<string>(783325395u)))
			{
				UpdateInstaller.DeleteFile(Module1.bfz<string>(2832109365u));
			}
			if (UpdateInstaller.FileExists(Module1.bfv<string>(277752535u)))
			{
				UpdateInstaller.DeleteFile(Module1.bfx<string>(2924483732u));
			}
		}
		catch
		{
		}
		// A None activation level aborts construction with an exception, so no instance exists
		// without activation.
		if (ActivationConfig.Level == ActivationConfig.LogLevel.None)
		{
			throw UpdateInstaller.CreateException(Module1.bfv<string>(2545624363u));
		}
		// The worker is created only at the Error level. At every other accepted level it stays
		// null, and members that use it must not be called then.
		if (ActivationConfig.Level == ActivationConfig.LogLevel.Error)
		{
			this.worker = new UpdateWorker();
		}
	}

	/// <summary>
	/// NoInlining keeps this a real call, so the returned name always comes from the lookup at run
	/// time.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetReleaseFileName()
	{
		return Module1.bfy<string>(1690937969u);
	}

	/// <summary>
	/// Progress is nullable, so callers must handle a null value as well as a number. Reads return
	/// the field directly, and writes go through the forwarded setter.
	/// </summary>
	private Nullable<int> ProgressPercent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.progressPercent;
		}
		set
		{
			// Every wrapper uses a bare rethrow, which keeps the original exception and its stack
			// trace intact for callers.
			try
			{
				((UpdateInstaller.SetProgressPercentFunc)Module1.Invoke.Invoke(14512)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Takes the work as an Action so the forwarded implementation decides when and on which thread
	/// it runs.
	/// </summary>
	private void RunWhenIdle(Action action)
	{
		try
		{
			((UpdateInstaller.RunWhenIdleFunc)Module1.Invoke.Invoke(14513)).Invoke(this, action);
		}
		catch
		{
			throw;
		}
	}

	public void SetState(IUpdateView view)
	{
		try
		{
			((UpdateInstaller.SetStateFunc)Module1.Invoke.Invoke(14514)).Invoke(this, view);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Reads return the backing field directly, and writes go through the forwarded setter.
	/// </summary>
	private bool IsBusy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.busy;
		}
		set
		{
			try
			{
				((UpdateInstaller.SetBusyFunc)Module1.Invoke.Invoke(14515)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Reads return the backing field directly, and writes go through the forwarded setter, so any
	/// checks on the path happen there.
	/// </summary>
	public string DownloadPath
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.downloadPath;
		}
		set
		{
			try
			{
				((UpdateInstaller.SetDownloadPathFunc)Module1.Invoke.Invoke(14516)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	public void Start()
	{
		try
		{
			((UpdateInstaller.StartFunc)Module1.Invoke.Invoke(14517)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	public void Cancel()
	{
		try
		{
			((UpdateInstaller.CancelFunc)Module1.Invoke.Invoke(14518)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Returns the forwarded result unchanged. Any exception inside it reaches the caller rather
	/// than becoming false.
	/// </summary>
	public bool ValidateRelease(ReleasesData release, string path)
	{
		try
		{
			return ((UpdateInstaller.ValidateReleaseFunc)Module1.Invoke.Invoke(14519)).Invoke(this, release, path);
		}
		catch
		{
			throw;
		}
	}

	public void Reset()
	{
		try
		{
			((UpdateInstaller.ResetFunc)Module1.Invoke.Invoke(14520)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Static, and takes no instance state, so it can run before an installer exists.
	/// </summary>
	private static Tuple<string, string> ReadVersionInfo()
	{
		try
		{
			return ((UpdateInstaller.ReadVersionInfoFunc)Module1.Invoke.Invoke(14521)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	public void ApplyPackage(PackageEnum package, string path)
	{
		try
		{
			((UpdateInstaller.ApplyPackageFunc)Module1.Invoke.Invoke(14522)).Invoke(this, package, path);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Try pattern: info is an out value and is meaningful only when this returns true.
	/// </summary>
	private static bool TryGetPackageInfo(PackageEnum package, out Tuple<string, string> info)
	{
		try
		{
			return ((UpdateInstaller.TryGetPackageInfoFunc)Module1.Invoke.Invoke(14523)).Invoke(package, out info);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Only raises a flag. Nothing stops here directly, and work stops only where code polls
	/// cancelRequested. The flag is never cleared in this method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RequestCancel()
	{
		this.cancelRequested = true;
	}

	/// <summary>
	/// Checks a received response against a local path. It returns a result instead of throwing for
	/// an ordinary mismatch only if the forwarded code does so.
	/// </summary>
	private bool VerifyResponse(WebResponse response, string path)
	{
		try
		{
			return ((UpdateInstaller.VerifyResponseFunc)Module1.Invoke.Invoke(14524)).Invoke(this, response, path);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Requires the worker, which is set only when the constructor saw the Error level. Otherwise
	/// this throws NullReferenceException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shutdown()
	{
		this.worker.Dispatch();
	}

	/// <summary>
	/// The static helpers below wrap single framework calls so that every call site goes through
	/// the same forwarding table.
	/// </summary>
	internal static bool FileExists(string path)
	{
		try
		{
			return ((UpdateInstaller.FileExistsFunc)Module1.Invoke.Invoke(14525)).Invoke(path);
		}
		catch
		{
			throw;
		}
	}

	internal static void DeleteFile(string path)
	{
		try
		{
			((UpdateInstaller.DeleteFileFunc)Module1.Invoke.Invoke(14526)).Invoke(path);
		}
		catch
		{
			throw;
		}
	}

	internal static Exception CreateException(string message)
	{
		try
		{
			return ((UpdateInstaller.CreateExceptionFunc)Module1.Invoke.Invoke(14527)).Invoke(message);
		}
		catch
		{
			throw;
		}
	}

	internal static bool IsControlReady(Control control)
	{
		try
		{
			return ((UpdateInstaller.IsControlReadyFunc)Module1.Invoke.Invoke(14528)).Invoke(control);
		}
		catch
		{
			throw;
		}
	}

	internal static bool IsControlVisible(Control control)
	{
		try
		{
			return ((UpdateInstaller.IsControlVisibleFunc)Module1.Invoke.Invoke(14529)).Invoke(control);
		}
		catch
		{
			throw;
		}
	}

	internal static bool IsControlEnabled(Control control)
	{
		try
		{
			return ((UpdateInstaller.IsControlEnabledFunc)Module1.Invoke.Invoke(14530)).Invoke(control);
		}
		catch
		{
			throw;
		}
	}

	internal static bool IsControlHandleCreated(Control control)
	{
		try
		{
			return ((UpdateInstaller.IsControlHandleCreatedFunc)Module1.Invoke.Invoke(14531)).Invoke(control);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Runs the delegate on the control's thread and returns its result. Use it when updating
	/// controls from the worker or download threads.
	/// </summary>
	internal static object InvokeOnControl(Control control, Delegate method)
	{
		try
		{
			return ((UpdateInstaller.InvokeOnControlFunc)Module1.Invoke.Invoke(14532)).Invoke(control, method);
		}
		catch
		{
			throw;
		}
	}

	internal static void SetControlEnabled(Control control, bool enabled)
	{
		try
		{
			((UpdateInstaller.SetControlEnabledFunc)Module1.Invoke.Invoke(14533)).Invoke(control, enabled);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Blocks the calling thread. On the UI thread it freezes the form for the whole duration.
	/// </summary>
	internal static void SleepMilliseconds(int milliseconds)
	{
		try
		{
			((UpdateInstaller.SleepFunc)Module1.Invoke.Invoke(14534)).Invoke(milliseconds);
		}
		catch
		{
			throw;
		}
	}

	internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		try
		{
			return ((UpdateInstaller.ShowMessageFunc)Module1.Invoke.Invoke(14535)).Invoke(text, caption, buttons, icon);
		}
		catch
		{
			throw;
		}
	}

	internal static string GetExceptionMessage(Exception exception)
	{
		try
		{
			return ((UpdateInstaller.GetExceptionMessageFunc)Module1.Invoke.Invoke(14536)).Invoke(exception);
		}
		catch
		{
			throw;
		}
	}

	internal static string JoinText(string first, string second)
	{
		try
		{
			return ((UpdateInstaller.JoinTextFunc)Module1.Invoke.Invoke(14537)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Creating, marking as background and starting are three separate calls. A thread marked
	/// background before start will not keep the process alive on exit.
	/// </summary>
	internal static Thread CreateThread(ThreadStart start)
	{
		try
		{
			return ((UpdateInstaller.CreateThreadFunc)Module1.Invoke.Invoke(14538)).Invoke(start);
		}
		catch
		{
			throw;
		}
	}

	internal static void SetThreadBackground(Thread thread, bool background)
	{
		try
		{
			((UpdateInstaller.SetThreadBackgroundFunc)Module1.Invoke.Invoke(14539)).Invoke(thread, background);
		}
		catch
		{
			throw;
		}
	}

	internal static void StartThread(Thread thread)
	{
		try
		{
			((UpdateInstaller.StartThreadFunc)Module1.Invoke.Invoke(14540)).Invoke(thread);
		}
		catch
		{
			throw;
		}
	}

	internal static WebRequest CreateWebRequest(string url)
	{
		try
		{
			return ((UpdateInstaller.CreateWebRequestFunc)Module1.Invoke.Invoke(14541)).Invoke(url);
		}
		catch
		{
			throw;
		}
	}

	internal static void SetRequestMethod(WebRequest request, string method)
	{
		try
		{
			((UpdateInstaller.SetRequestMethodFunc)Module1.Invoke.Invoke(14542)).Invoke(request, method);
		}
		catch
		{
			throw;
		}
	}

	internal static void SetRequestContentType(WebRequest request, string contentType)
	{
		try
		{
			((UpdateInstaller.SetRequestContentTypeFunc)Module1.Invoke.Invoke(14543)).Invoke(request, contentType);
		}
		catch
		{
			throw;
		}
	}

	internal static Encoding GetUtf8Encoding()
	{
		try
		{
			return ((UpdateInstaller.GetEncodingFunc)Module1.Invoke.Invoke(14544)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	internal static string JoinLines(string[] values)
	{
		try
		{
			return ((UpdateInstaller.JoinLinesFunc)Module1.Invoke.Invoke(14545)).Invoke(values);
		}
		catch
		{
			throw;
		}
	}

	internal static byte[] GetBytes(Encoding encoding, string text)
	{
		try
		{
			return ((UpdateInstaller.GetBytesFunc)Module1.Invoke.Invoke(14546)).Invoke(encoding, text);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The content length must be set before the request stream is opened, because the request
	/// headers are fixed once writing begins.
	/// </summary>
	internal static void SetContentLength(WebRequest request, long length)
	{
		try
		{
			((UpdateInstaller.SetContentLengthFunc)Module1.Invoke.Invoke(14547)).Invoke(request, length);
		}
		catch
		{
			throw;
		}
	}

	internal static Stream GetRequestStream(WebRequest request)
	{
		try
		{
			return ((UpdateInstaller.GetRequestStreamFunc)Module1.Invoke.Invoke(14548)).Invoke(request);
		}
		catch
		{
			throw;
		}
	}

	internal static void WriteBytes(Stream stream, byte[] buffer, int offset, int count)
	{
		try
		{
			((UpdateInstaller.WriteBytesFunc)Module1.Invoke.Invoke(14549)).Invoke(stream, buffer, offset, count);
		}
		catch
		{
			throw;
		}
	}

	internal static void CloseStream(Stream stream)
	{
		try
		{
			((UpdateInstaller.CloseStreamFunc)Module1.Invoke.Invoke(14550)).Invoke(stream);
		}
		catch
		{
			throw;
		}
	}

	internal static WebResponse GetWebResponse(WebRequest request)
	{
		try
		{
			return ((UpdateInstaller.GetWebResponseFunc)Module1.Invoke.Invoke(14551)).Invoke(request);
		}
		catch
		{
			throw;
		}
	}

	internal static void DisposeObject(IDisposable value)
	{
		try
		{
			((UpdateInstaller.DisposeObjectFunc)Module1.Invoke.Invoke(14552)).Invoke(value);
		}
		catch
		{
			throw;
		}
	}

	internal static TextWriter CreateTextWriter()
	{
		try
		{
			return ((UpdateInstaller.CreateTextWriterFunc)Module1.Invoke.Invoke(14553)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	internal static MemoryStream CreateMemoryStream()
	{
		try
		{
			return ((UpdateInstaller.CreateMemoryStreamFunc)Module1.Invoke.Invoke(14554)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Resets a reused stream, usually to 0 after writing, so a later read starts at the first byte
	/// rather than at the end.
	/// </summary>
	internal static void SetStreamPosition(Stream stream, long position)
	{
		try
		{
			((UpdateInstaller.SetStreamPositionFunc)Module1.Invoke.Invoke(14555)).Invoke(stream, position);
		}
		catch
		{
			throw;
		}
	}

	internal static FileStream OpenFile(string path, FileMode mode)
	{
		try
		{
			return ((UpdateInstaller.OpenFileFunc)Module1.Invoke.Invoke(14556)).Invoke(path, mode);
		}
		catch
		{
			throw;
		}
	}

	internal static Process GetCurrentProcess()
	{
		try
		{
			return ((UpdateInstaller.GetCurrentProcessFunc)Module1.Invoke.Invoke(14557)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	internal static int GetProcessExitCode(Process process)
	{
		try
		{
			return ((UpdateInstaller.GetProcessExitCodeFunc)Module1.Invoke.Invoke(14558)).Invoke(process);
		}
		catch
		{
			throw;
		}
	}

	internal static Process StartProcess(string fileName, string arguments)
	{
		try
		{
			return ((UpdateInstaller.StartProcessFunc)Module1.Invoke.Invoke(14559)).Invoke(fileName, arguments);
		}
		catch
		{
			throw;
		}
	}

	internal static bool PathsEqual(string first, string second)
	{
		try
		{
			return ((UpdateInstaller.PathsEqualFunc)Module1.Invoke.Invoke(14560)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	internal static FileStream OpenFileRead(string path)
	{
		try
		{
			return ((UpdateInstaller.OpenFileReadFunc)Module1.Invoke.Invoke(14561)).Invoke(path);
		}
		catch
		{
			throw;
		}
	}

	internal static ZipArchive OpenZipArchive(Stream stream)
	{
		try
		{
			return ((UpdateInstaller.OpenZipArchiveFunc)Module1.Invoke.Invoke(14562)).Invoke(stream);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Two entry lookups exist with different forwarding indices (GetZipEntry and FindZipEntry).
	/// Callers must pick the one whose behaviour they rely on.
	/// </summary>
	internal static ZipArchiveEntry GetZipEntry(ZipArchive archive, string name)
	{
		try
		{
			return ((UpdateInstaller.FindZipEntryFunc)Module1.Invoke.Invoke(14563)).Invoke(archive, name);
		}
		catch
		{
			throw;
		}
	}

	internal static string CombinePathParts(string first, string second, string third)
	{
		try
		{
			return ((UpdateInstaller.CombinePathPartsFunc)Module1.Invoke.Invoke(14564)).Invoke(first, second, third);
		}
		catch
		{
			throw;
		}
	}

	internal static string GetEntryName(ZipArchiveEntry entry)
	{
		try
		{
			return ((UpdateInstaller.GetEntryNameFunc)Module1.Invoke.Invoke(14565)).Invoke(entry);
		}
		catch
		{
			throw;
		}
	}

	internal static string BuildFilePath(string first, string second, string third, string fourth)
	{
		try
		{
			return ((UpdateInstaller.BuildFilePathFunc)Module1.Invoke.Invoke(14566)).Invoke(first, second, third, fourth);
		}
		catch
		{
			throw;
		}
	}

	internal static long GetEntryLength(ZipArchiveEntry entry)
	{
		try
		{
			return ((UpdateInstaller.GetEntryLengthFunc)Module1.Invoke.Invoke(14567)).Invoke(entry);
		}
		catch
		{
			throw;
		}
	}

	internal static Stream OpenEntryStream(ZipArchiveEntry entry)
	{
		try
		{
			return ((UpdateInstaller.OpenEntryStreamFunc)Module1.Invoke.Invoke(14568)).Invoke(entry);
		}
		catch
		{
			throw;
		}
	}

	internal static MemoryStream CreateMemoryStreamFromBytes(byte[] buffer)
	{
		try
		{
			return ((UpdateInstaller.CreateMemoryStreamFromBytesFunc)Module1.Invoke.Invoke(14569)).Invoke(buffer);
		}
		catch
		{
			throw;
		}
	}

	internal static void CopyStream(Stream source, Stream destination)
	{
		try
		{
			((UpdateInstaller.CopyStreamFunc)Module1.Invoke.Invoke(14570)).Invoke(source, destination);
		}
		catch
		{
			throw;
		}
	}

	internal static ZipArchiveEntry FindZipEntry(ZipArchive archive, string name)
	{
		try
		{
			return ((UpdateInstaller.FindZipEntryByNameFunc)Module1.Invoke.Invoke(14571)).Invoke(archive, name);
		}
		catch
		{
			throw;
		}
	}

	internal static OperationContext GetOperationContext()
	{
		try
		{
			return ((UpdateInstaller.GetOperationContextFunc)Module1.Invoke.Invoke(14572)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Hands the callback to the thread pool. The return value reports only whether it was queued,
	/// not whether it ran or succeeded.
	/// </summary>
	internal static bool QueueWorkItem(WaitCallback callback, object state)
	{
		try
		{
			return ((UpdateInstaller.QueueWorkItemFunc)Module1.Invoke.Invoke(14573)).Invoke(callback, state);
		}
		catch
		{
			throw;
		}
	}

	internal static string FormatMessage(string format, object argument)
	{
		try
		{
			return ((UpdateInstaller.FormatMessageFunc)Module1.Invoke.Invoke(14574)).Invoke(format, argument);
		}
		catch
		{
			throw;
		}
	}

	internal static bool DirectoryExists(string path)
	{
		try
		{
			return ((UpdateInstaller.DirectoryExistsFunc)Module1.Invoke.Invoke(14575)).Invoke(path);
		}
		catch
		{
			throw;
		}
	}

	internal static DirectoryInfo GetDirectoryInfo(string path)
	{
		try
		{
			return ((UpdateInstaller.GetDirectoryInfoFunc)Module1.Invoke.Invoke(14576)).Invoke(path);
		}
		catch
		{
			throw;
		}
	}

	internal static BinaryWriter CreateBinaryWriter(Stream stream)
	{
		try
		{
			return ((UpdateInstaller.CreateBinaryWriterFunc)Module1.Invoke.Invoke(14577)).Invoke(stream);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The length comes from the response headers. It is not checked against the bytes actually
	/// read.
	/// </summary>
	internal static long GetResponseLength(WebResponse response)
	{
		try
		{
			return ((UpdateInstaller.GetResponseLengthFunc)Module1.Invoke.Invoke(14578)).Invoke(response);
		}
		catch
		{
			throw;
		}
	}

	internal static string ConcatObjects(object first, object second)
	{
		try
		{
			return ((UpdateInstaller.ConcatObjectsFunc)Module1.Invoke.Invoke(14579)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	internal static Stream GetResponseStream(WebResponse response)
	{
		try
		{
			return ((UpdateInstaller.GetResponseStreamFunc)Module1.Invoke.Invoke(14580)).Invoke(response);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Returns the count actually read, which can be less than count. Callers must loop and use the
	/// returned value as the write length.
	/// </summary>
	internal static int ReadBytes(Stream stream, byte[] buffer, int offset, int count)
	{
		try
		{
			return ((UpdateInstaller.ReadBytesFunc)Module1.Invoke.Invoke(14581)).Invoke(stream, buffer, offset, count);
		}
		catch
		{
			throw;
		}
	}

	internal static void WriteBinaryBytes(BinaryWriter writer, byte[] buffer, int offset, int count)
	{
		try
		{
			((UpdateInstaller.WriteBinaryBytesFunc)Module1.Invoke.Invoke(14582)).Invoke(writer, buffer, offset, count);
		}
		catch
		{
			throw;
		}
	}

	internal static string FormatArgs(object[] args)
	{
		try
		{
			return ((UpdateInstaller.FormatArgsFunc)Module1.Invoke.Invoke(14583)).Invoke(args);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Null unless the activation level was Error at construction.
	/// </summary>
	private UpdateWorker worker;

	private readonly IUpdateHost host;

	/// <summary>
	/// Thread for long-running work, kept so it can be checked or joined later.
	/// </summary>
	private Thread workerThread;

	/// <summary>
	/// Public and settable from outside, so any thread may replace it. UI access through it still
	/// needs the control's own thread.
	/// </summary>
	public IUpdateView Status;

	private string downloadPath;

	/// <summary>
	/// Set by RequestCancel from any thread and read by running work. No lock guards it.
	/// </summary>
	private bool cancelRequested;

	private string targetFile;

	/// <summary>
	/// Relative path with a forward slash, resolved against the current directory of whatever call
	/// uses it.
	/// </summary>
	public const string ReleaseArchivePath = "update/release.zip";

	private Nullable<int> progressPercent;

	private bool busy;

	/// <summary>
	/// Carries a view and a progress value together, so a single callback marshalled to the UI
	/// thread can apply both.
	/// </summary>
	private sealed class ProgressStateHolder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProgressStateHolder()
		{
		}

		internal void ApplyState()
		{
			try
			{
				((UpdateInstaller.ProgressStateHolder.StateCallback)Module1.Invoke.Invoke(14584)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetControlEnabledCallback(Control control, bool enabled)
		{
			try
			{
				((UpdateInstaller.ProgressStateHolder.SetEnabledCallback)Module1.Invoke.Invoke(14585)).Invoke(control, enabled);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Takes an int, so a null progress must be handled before it is passed here.
		/// </summary>
		internal static void SetProgressValue(ProgressBar progressBar, int value)
		{
			try
			{
				((UpdateInstaller.ProgressStateHolder.SetProgressCallback)Module1.Invoke.Invoke(14586)).Invoke(progressBar, value);
			}
			catch
			{
				throw;
			}
		}

		public IUpdateView state;

		public Nullable<int> progress;

		private delegate void StateCallback(UpdateInstaller.ProgressStateHolder holder);

		private delegate void SetEnabledCallback(Control control, bool enabled);

		private delegate void SetProgressCallback(ProgressBar progressBar, int value);
	}

	/// <summary>
	/// Captures the installer and the target visibility for one marshalled UI update.
	/// </summary>
	private sealed class VisibilityState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VisibilityState()
		{
		}

		internal void ApplyVisibility()
		{
			try
			{
				((UpdateInstaller.VisibilityState.ApplyVisibilityCallback)Module1.Invoke.Invoke(14587)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetControlVisible(Control control, bool visible)
		{
			try
			{
				((UpdateInstaller.VisibilityState.SetVisibleCallback)Module1.Invoke.Invoke(14588)).Invoke(control, visible);
			}
			catch
			{
				throw;
			}
		}

		public UpdateInstaller installer;

		public bool visible;

		private delegate void ApplyVisibilityCallback(UpdateInstaller.VisibilityState state);

		private delegate void SetVisibleCallback(Control control, bool visible);
	}

	/// <summary>
	/// Captures the installer and the text, so the UI thread applies the value as it was at capture
	/// time rather than a later one.
	/// </summary>
	private sealed class ControlTextState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ControlTextState()
		{
		}

		internal void ApplyText()
		{
			try
			{
				((UpdateInstaller.ControlTextState.ApplyTextCallback)Module1.Invoke.Invoke(14589)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetControlText(Control control, string text)
		{
			try
			{
				((UpdateInstaller.ControlTextState.SetTextCallback)Module1.Invoke.Invoke(14590)).Invoke(control, text);
			}
			catch
			{
				throw;
			}
		}

		public UpdateInstaller installer;

		public string text;

		private delegate void ApplyTextCallback(UpdateInstaller.ControlTextState state);

		private delegate void SetTextCallback(Control control, string text);
	}

	/// <summary>
	/// Singleton holder for a LicenseRecord-to-label selector. NameSelector is static and starts
	/// null, so it is shared by every use once set.
	/// </summary>
	[Serializable]
	private sealed class LabelSelectorCache
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LabelSelectorCache()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetLabel(LicenseRecord record)
		{
			// No null check: a null record throws NullReferenceException.
			return record.Label;
		}

		public static readonly UpdateInstaller.LabelSelectorCache Instance = new UpdateInstaller.LabelSelectorCache();

		public static Func<LicenseRecord, string> NameSelector;
	}

	/// <summary>
	/// Holds a payload and its checksum together, so one work item carries both into processing.
	/// </summary>
	private sealed class PayloadState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PayloadState()
		{
		}

		/// <summary>
		/// Its signature matches WaitCallback, so it can be passed straight to QueueWorkItem. The
		/// state argument is whatever was queued with it.
		/// </summary>
		internal void ProcessPayload(object state)
		{
			try
			{
				((UpdateInstaller.PayloadState.PayloadCallback)Module1.Invoke.Invoke(14591)).Invoke(this, state);
			}
			catch
			{
				throw;
			}
		}

		public byte[] Payload;

		public byte[] Checksum;

		private delegate void PayloadCallback(UpdateInstaller.PayloadState payloadState, object state);
	}

	/// <summary>
	/// Each signature must match the target stored at its index in Module1.Invoke, because a change
	/// on either side breaks the cast at run time.
	/// </summary>
	private delegate Thread CreateThreadFunc(ThreadStart start);
	private delegate void SetThreadBackgroundFunc(Thread thread, bool background);
	private delegate void StartThreadFunc(Thread thread);
	private delegate WebRequest CreateWebRequestFunc(string url);
	private delegate void SetRequestMethodFunc(WebRequest request, string method);
	private delegate void SetRequestContentTypeFunc(WebRequest request, string contentType);
	private delegate Encoding GetEncodingFunc();
	private delegate string JoinLinesFunc(string[] values);
	private delegate byte[] GetBytesFunc(Encoding encoding, string text);
	private delegate void SetContentLengthFunc(WebRequest request, long length);
	private delegate void SetProgressPercentFunc(UpdateInstaller installer, Nullable<int> value);
	private delegate void RunWhenIdleFunc(UpdateInstaller installer, Action action);
	private delegate void SetStateFunc(UpdateInstaller installer, IUpdateView view);
	private delegate void SetBusyFunc(UpdateInstaller installer, bool value);
	private delegate void SetDownloadPathFunc(UpdateInstaller installer, string value);
	private delegate void StartFunc(UpdateInstaller installer);
	private delegate void CancelFunc(UpdateInstaller installer);
	private delegate bool ValidateReleaseFunc(UpdateInstaller installer, ReleasesData release, string path);
	private delegate void ResetFunc(UpdateInstaller installer);
	private delegate Tuple<string, string> ReadVersionInfoFunc();
	private delegate void ApplyPackageFunc(UpdateInstaller installer, PackageEnum package, string path);
	private delegate bool TryGetPackageInfoFunc(PackageEnum package, out Tuple<string, string> info);
	private delegate bool VerifyResponseFunc(UpdateInstaller installer, WebResponse response, string path);
	private delegate bool FileExistsFunc(string path);
	private delegate void DeleteFileFunc(string path);
	private delegate Exception CreateExceptionFunc(string message);
	private delegate bool IsControlReadyFunc(Control control);
	private delegate bool IsControlVisibleFunc(Control control);
	private delegate bool IsControlEnabledFunc(Control control);
	private delegate bool IsControlHandleCreatedFunc(Control control);
	private delegate object InvokeOnControlFunc(Control control, Delegate method);
	private delegate void SetControlEnabledFunc(Control control, bool enabled);
	private delegate void SleepFunc(int milliseconds);
	private delegate DialogResult ShowMessageFunc(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
	private delegate string GetExceptionMessageFunc(Exception exception);
	private delegate string JoinTextFunc(string first, string second);

	private delegate long GetEntryLengthFunc(ZipArchiveEntry entry);

	private delegate Stream OpenEntryStreamFunc(ZipArchiveEntry entry);

	private delegate MemoryStream CreateMemoryStreamFromBytesFunc(byte[] buffer);

	private delegate void CopyStreamFunc(Stream source, Stream destination);

	private delegate ZipArchiveEntry FindZipEntryByNameFunc(ZipArchive archive, string name);

	private delegate OperationContext GetOperationContextFunc();

	private delegate bool QueueWorkItemFunc(WaitCallback callback, object state);

	private delegate string FormatMessageFunc(string format, object argument);

	private delegate bool DirectoryExistsFunc(string path);

	private delegate DirectoryInfo GetDirectoryInfoFunc(string path);

	private delegate BinaryWriter CreateBinaryWriterFunc(Stream stream);

	private delegate long GetResponseLengthFunc(WebResponse response);

	private delegate string ConcatObjectsFunc(object first, object second);

	private delegate Stream GetResponseStreamFunc(WebResponse response);

	private delegate int ReadBytesFunc(Stream stream, byte[] buffer, int offset, int count);

	private delegate void WriteBinaryBytesFunc(BinaryWriter writer, byte[] buffer, int offset, int count);

	private delegate string FormatArgsFunc(object[] args);

	private delegate Stream GetRequestStreamFunc(WebRequest request);

	private delegate void WriteBytesFunc(Stream stream, byte[] buffer, int offset, int count);

	private delegate void CloseStreamFunc(Stream stream);

	private delegate WebResponse GetWebResponseFunc(WebRequest request);

	private delegate void DisposeObjectFunc(IDisposable value);

	private delegate TextWriter CreateTextWriterFunc();

	private delegate MemoryStream CreateMemoryStreamFunc();

	private delegate void SetStreamPositionFunc(Stream stream, long position);

	private delegate FileStream OpenFileFunc(string path, FileMode mode);

	private delegate Process GetCurrentProcessFunc();

	private delegate int GetProcessExitCodeFunc(Process process);

	private delegate Process StartProcessFunc(string fileName, string arguments);

	private delegate bool PathsEqualFunc(string first, string second);

	private delegate FileStream OpenFileReadFunc(string path);

	private delegate ZipArchive OpenZipArchiveFunc(Stream stream);

	private delegate ZipArchiveEntry FindZipEntryFunc(ZipArchive archive, string name);

	private delegate string CombinePathPartsFunc(string first, string second, string third);

	private delegate string GetEntryNameFunc(ZipArchiveEntry entry);

	private delegate string BuildFilePathFunc(string first, string second, string third, string fourth);
}
