/*
 * Shows exceptions to the user in Windows Forms message boxes and builds the text for them.
 * ShowError is the public entry point. It and the private BuildReport and ShowReport, plus the
 * internal text, state and message-box helpers, each fetch a delegate by integer key from
 * Module1.Invoke, cast it to the private delegate type and call it with the same arguments.
 * IsDisplaying is a public static flag shared by every caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public static class ExceptionExtensions
{
	/// <summary>
	/// A plain static field with no lock, so reads and writes from different threads are not
	/// coordinated. It starts false.
	/// </summary>
	public static bool IsDisplaying = false;

	/// <summary>
	/// The defaults reach the handler as written: showDetails true, and caption and message as
	/// empty strings, not null.
	/// </summary>
	public static DialogResult ShowError(this Exception exception, bool showDetails = true, string caption = "", string message = "")
	{
		try
		{
			return ((ShowErrorHandler)(object)Module1.Invoke.Invoke(15143)).Invoke(exception, showDetails, caption, message);
		}
		catch
		{
			throw;
		}
	}

	private static string BuildReport(Exception exception, string message)
	{
		try
		{
			return ((BuildReportHandler)(object)Module1.Invoke.Invoke(15144)).Invoke(exception, message);
		}
		catch
		{
			throw;
		}
	}

	private static DialogResult ShowReport(Exception exception, string message)
	{
		try
		{
			return ((ShowReportHandler)(object)Module1.Invoke.Invoke(15145)).Invoke(exception, message);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// An explicit static constructor, even an empty one, stops the type from being marked
	/// beforefieldinit. IsDisplaying is therefore initialised right before the first static member
	/// access rather than at an earlier point the runtime chooses.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static ExceptionExtensions()
	{
	}

	internal static string FormatException(Exception exception)
	{
		try
		{
			return ((FormatExceptionHandler)(object)Module1.Invoke.Invoke(15146)).Invoke(exception);
		}
		catch
		{
			throw;
		}
	}

	internal static bool CompareText(string first, string second)
	{
		try
		{
			return ((CompareTextHandler)(object)Module1.Invoke.Invoke(15147)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	internal static string Combine3(string first, string second, string third)
	{
		try
		{
			return ((Combine3Handler)(object)Module1.Invoke.Invoke(15148)).Invoke(first, second, third);
		}
		catch
		{
			throw;
		}
	}

	internal static string Combine4(string first, string second, string third, string fourth)
	{
		try
		{
			return ((Combine4Handler)(object)Module1.Invoke.Invoke(15149)).Invoke(first, second, third, fourth);
		}
		catch
		{
			throw;
		}
	}

	internal static bool CheckState()
	{
		try
		{
			return ((CheckStateHandler)(object)Module1.Invoke.Invoke(15150)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	internal static void Reset()
	{
		try
		{
			((ResetHandler)(object)Module1.Invoke.Invoke(15151)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Whatever Exception the handler returns goes back to the caller as is, including a null.
	/// </summary>
	internal static Exception GetInnerException(Exception exception)
	{
		try
		{
			return ((InnerExceptionHandler)(object)Module1.Invoke.Invoke(15152)).Invoke(exception);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Same signature as PolicyChecker.ShowMessage, but it is fetched with its own key, so the two
	/// calls go through separate handlers.
	/// </summary>
	internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		try
		{
			return ((ShowMessageHandler)(object)Module1.Invoke.Invoke(15153)).Invoke(text, caption, buttons, icon);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The delegate repeats ShowError's optional defaults, but ShowError passes all four arguments,
	/// so those defaults never apply on that call.
	/// </summary>
	private delegate DialogResult ShowErrorHandler(Exception exception, bool showDetails = true, string caption = "", string message = "");

	private delegate string BuildReportHandler(Exception exception, string message);

	private delegate DialogResult ShowReportHandler(Exception exception, string message);

	private delegate string FormatExceptionHandler(Exception exception);

	private delegate bool CompareTextHandler(string first, string second);

	private delegate string Combine3Handler(string first, string second, string third);

	private delegate string Combine4Handler(string first, string second, string third, string fourth);

	private delegate bool CheckStateHandler();

	private delegate void ResetHandler();

	private delegate Exception InnerExceptionHandler(Exception exception);

	private delegate DialogResult ShowMessageHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
}
