/*
 * Holds a list of codes, an IRunnable and a DataRecordBase, and runs checks on them through
 * handlers. The constructor stores the two references before calling ApplyCode, so the ApplyCode
 * handler can already use them. Check, HandleData and the static helpers also fetch a delegate by
 * integer key from Module1.Invoke, cast it and call it, passing this for instance methods.
 * _counter is static and so shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;

internal class PolicyChecker
{
	/// <summary>
	/// The reference is readonly but the List stays mutable. Each instance starts with its own
	/// empty list.
	/// </summary>
	private readonly IList<int> _codes = new List<int>();

	private readonly IRunnable _runnable;

	private readonly DataRecordBase _dataRecord;

	/// <summary>
	/// Static, so all PolicyChecker instances share one count. No lock guards it in this class.
	/// </summary>
	private static int _counter;

	/// <summary>
	/// A const, so the value 30 is compiled directly into each place that uses it.
	/// </summary>
	private const int Threshold = 30;

	internal PolicyChecker(int? code, IRunnable runnable, DataRecordBase dataRecord)
	{
		// These assignments must come before ApplyCode. A handler that reads _runnable or
		// _dataRecord during construction would otherwise see null.
		_runnable = runnable;
		_dataRecord = dataRecord;
		ApplyCode(code);
	}

	internal void ApplyCode(int? code)
	{
		try
		{
			((ApplyCodeHandler)(object)Module1.Invoke.Invoke(15110)).Invoke(this, code);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// force defaults to false. The delegate repeats that default, but this call always passes
	/// force explicitly.
	/// </summary>
	internal void Check(bool force = false)
	{
		try
		{
			((CheckHandler)(object)Module1.Invoke.Invoke(15111)).Invoke(this, force);
		}
		catch
		{
			throw;
		}
	}

	internal static int GetDataCode(TheData data)
	{
		try
		{
			return ((DataCodeHandler)(object)Module1.Invoke.Invoke(15112)).Invoke(data);
		}
		catch
		{
			throw;
		}
	}

	private void HandleData(bool flag, TheData data)
	{
		try
		{
			((HandleDataHandler)(object)Module1.Invoke.Invoke(15113)).Invoke(this, flag, data);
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
			return ((Combine3Handler)(object)Module1.Invoke.Invoke(15114)).Invoke(first, second, third);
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
			return ((ShowMessageHandler)(object)Module1.Invoke.Invoke(15115)).Invoke(text, caption, buttons, icon);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Takes an array and a RuntimeFieldHandle, the same pair RuntimeHelpers.InitializeArray takes,
	/// and hands both to the handler.
	/// </summary>
	internal static void InitializeArray(Array array, RuntimeFieldHandle fieldHandle)
	{
		try
		{
			((InitializeArrayHandler)(object)Module1.Invoke.Invoke(15116)).Invoke(array, fieldHandle);
		}
		catch
		{
			throw;
		}
	}

	internal static string FormatText(string format, object arg)
	{
		try
		{
			return ((FormatTextHandler)(object)Module1.Invoke.Invoke(15117)).Invoke(format, arg);
		}
		catch
		{
			throw;
		}
	}

	internal static string CombineAll(string[] parts)
	{
		try
		{
			return ((CombineAllHandler)(object)Module1.Invoke.Invoke(15118)).Invoke(parts);
		}
		catch
		{
			throw;
		}
	}

	private delegate void ApplyCodeHandler(PolicyChecker checker, int? code);

	private delegate void CheckHandler(PolicyChecker checker, bool force = false);

	private delegate int DataCodeHandler(TheData data);

	private delegate void HandleDataHandler(PolicyChecker checker, bool flag, TheData data);

	private delegate string Combine3Handler(string first, string second, string third);

	private delegate DialogResult ShowMessageHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

	private delegate void InitializeArrayHandler(Array array, RuntimeFieldHandle fieldHandle);

	private delegate string FormatTextHandler(string format, object arg);

	private delegate string CombineAllHandler(string[] parts);
}
