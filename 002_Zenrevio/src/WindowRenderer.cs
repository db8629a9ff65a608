/*
 * Holds what a Direct2D window renderer works with: the RenderForm, its native handle, the app
 * settings, two callbacks, the client size, and a render target with Direct2D and DirectWrite
 * factories that the constructor leaves unset. The constructor reads the form's handle once and
 * hooks resize and move events. The option checks read ShowHeatmap and ShowCities from the
 * settings on every call.
 */
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.Windows;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class WindowRenderer : IDisposable, IRenderable
{
	public const int ModeOne = 1;

	public const int ModeTwo = 2;

	private readonly Action<WindowRenderer> _completionCallback;

	/// <summary>
	/// Copied from form.Handle at construction, so it won't follow a later recreation of the form's
	/// window handle.
	/// </summary>
	private readonly IntPtr _handle;

	private readonly AppSettings _context;

	private readonly Action<WindowRenderer> _callback;

	private readonly Form _form;

	/// <summary>
	/// Starts as an empty 0 by 0 Size until a caller assigns it.
	/// </summary>
	private Size _clientSize;

	private WindowRenderTarget _renderTarget;

	private SharpDX.DirectWrite.Factory _writeFactory;

	private SharpDX.Direct2D1.Factory _d2dFactory;

	public IntPtr Handle
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _handle;
		}
	}

	public AppSettings Context
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _context;
		}
	}

	public Action<WindowRenderer> Callback
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _callback;
		}
	}

	public Form Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _form;
		}
	}

	public Size ClientSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _clientSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_clientSize = value;
		}
	}

	/// <summary>
	/// Win32 call that returns the display monitor holding the window; flags choose what comes back
	/// when the window is on no monitor.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "MonitorFromWindow")]
	public static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

	/// <summary>
	/// Private, so instances are only created from inside WindowRenderer; RenderForm is needed here
	/// because UserResized is a RenderForm event.
	/// </summary>
	private WindowRenderer(RenderForm form, AppSettings settings, Action<WindowRenderer> callback, Action<WindowRenderer> completionCallback)
	{
		_completionCallback = completionCallback;
		_form = form;
		_handle = form.Handle;
		_context = settings;
		_callback = callback;
		// These handlers can fire before any render target or factory has been set.
		form.UserResized += OnUserResized;
		form.LocationChanged += OnLocationChanged;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public WindowRenderTarget GetRenderTarget()
	{
		return _renderTarget;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetRenderTarget(WindowRenderTarget renderTarget)
	{
		_renderTarget = renderTarget;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public SharpDX.DirectWrite.Factory GetWriteFactory()
	{
		return _writeFactory;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetWriteFactory(SharpDX.DirectWrite.Factory factory)
	{
		_writeFactory = factory;
	}

	public SharpDX.Direct2D1.Factory D2DFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _d2dFactory;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_d2dFactory = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RequestRecreate(bool force)
	{
		RecreateTarget();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public bool IsOptionOneSet()
	{
		// Read from the settings on each call, so a changed flag counts from the next check.
		return Context.ShowHeatmap;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public bool IsOptionTwoSet()
	{
		return Context.ShowCities;
	}
}
