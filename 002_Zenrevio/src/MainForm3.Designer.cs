using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// Designer half of MainForm3 (in no source): the label and the two buttons the code-behind names, with the
// caption it resolves as the window's title.
internal partial class MainForm3
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.label1 = new Label { Location = new Point(12, 12), Size = new Size(260, 40) };
		this.button1 = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 60), Size = new Size(75, 23) };
		this.button2 = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 60), Size = new Size(75, 23) };
		this.Controls.AddRange(new Control[] { this.label1, this.button1, this.button2 });
		this.AcceptButton = this.button1;
		this.CancelButton = this.button2;
		this.ClientSize = new Size(284, 95);
		this.Text = this.CaptionText;
	}
}

// WinEventHook's other half (in no source): the callback type of user32's SetWinEventHook, the callback, which
// raises the handler given to the constructor, Unhook, and NativeMethods, whose SetWinEventHook sets a hook for
// one event (c and d of the constructor are the process and thread, 32 the flags) and says whether it was set.
internal partial class WinEventHook
{
	internal delegate void WinEventProc(IntPtr hook, uint eventType, IntPtr window, int objectId, int childId, uint eventThread, uint eventTime);

	private void WinEventCallback(IntPtr hook, uint eventType, IntPtr window, int objectId, int childId, uint eventThread, uint eventTime)
	{
		eventHandler(this, EventArgs.Empty);
	}

	private void Unhook()
	{
		if (hookHandle != IntPtr.Zero)
		{
			NativeMethods.UnhookWinEvent(hookHandle);
			hookHandle = IntPtr.Zero;
		}
	}

	private static class NativeMethods
	{
		/// <summary>
		/// The event the hook is set for. Its number is in no file, so it stays unset (0, no event) and a hook set
		/// with it fails, which the constructor turns into its exception.
		/// </summary>
		internal static uint EventId;

		internal static bool SetWinEventHook(ref IntPtr hook, uint eventId, WinEventProc callback, IntPtr module, uint processId, uint threadId, uint flags)
		{
			hook = SetWinEventHook(eventId, eventId, module, callback, processId, threadId, flags);
			return hook != IntPtr.Zero;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SetWinEventHook(uint eventMin, uint eventMax, IntPtr module, WinEventProc callback, uint processId, uint threadId, uint flags);

		[DllImport("user32.dll")]
		internal static extern bool UnhookWinEvent(IntPtr hook);
	}
}
