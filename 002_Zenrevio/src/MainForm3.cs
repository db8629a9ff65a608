using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

internal partial class MainForm3 : Form
{
	private Label label1;
	private Button button1;
	private Button button2;
	private IContainer components = null;
	/// <summary>
	/// The caption is resolved once per form instance, when its fields are initialized.
	/// </summary>
	internal string CaptionText = TextLookup.ResolveString(10238);

	public MainForm3()
	{
		InitializeComponent();
	}

	public string Caption
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return CaptionText; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { CaptionText = value; }
	}
}

[SuppressUnmanagedCodeSecurity]
internal partial class WinEventHook : IDisposable
{
	private IntPtr hookHandle;
	private WinEventProc eventProc;
	private EventHandler eventHandler;

	internal WinEventHook(uint processId, uint threadId, EventHandler handler)
	{
		eventHandler = handler;
		// The delegate is kept in a field so it stays reachable for as long as native code may
		// call back into it.
		eventProc = new WinEventProc(WinEventCallback);
		// A failed hook throws, so no instance is left holding an unset handle.
		if (!NativeMethods.SetWinEventHook(ref hookHandle, NativeMethods.EventId, eventProc, IntPtr.Zero, processId, threadId,
			32u))
			throw new Exception();
	}

	/// <summary>
	/// Dispose is explicit, so it is reached only through IDisposable, for example a using block.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void IDisposable.Dispose()
	{
		Unhook();
	}
}
