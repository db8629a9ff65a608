/*
 * Turns an exception into descriptive text. Describe is the public entry point, and internal
 * helpers cover details, checking, splitting, finding, slicing and joining text. Each method
 * fetches a delegate by integer key from Module1.Invoke, casts it to its private delegate type,
 * calls it with the arguments unchanged and rethrows any exception as it came.
 */
using System;

internal static class ExceptionInfo
{
	public static string Describe(Exception exception)
	{
		try
		{
			return ((DescribeHandler)(object)Module1.Invoke.Invoke(15133)).Invoke(exception);
		}
		catch
		{
			throw;
		}
	}

	internal static string GetDetails(Exception exception)
	{
		try
		{
			return ((DetailsHandler)(object)Module1.Invoke.Invoke(15134)).Invoke(exception);
		}
		catch
		{
			throw;
		}
	}

	internal static bool CheckText(string text)
	{
		try
		{
			return ((CheckTextHandler)(object)Module1.Invoke.Invoke(15135)).Invoke(text);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Takes no arguments, so the string it returns depends only on the handler.
	/// </summary>
	internal static string GetText()
	{
		try
		{
			return ((TextProvider)(object)Module1.Invoke.Invoke(15136)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// options goes straight to the handler, so whether empty entries are kept is the caller's
	/// choice.
	/// </summary>
	internal static string[] SplitText(string text, string[] separators, StringSplitOptions options)
	{
		try
		{
			return ((SplitHandler)(object)Module1.Invoke.Invoke(15137)).Invoke(text, separators, options);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// FindText and FindLastText return whatever int their handlers produce. There is no range
	/// check in this class, so a caller passing that index on to SliceText or SliceFrom must check
	/// it first.
	/// </summary>
	internal static int FindText(string text, string value)
	{
		try
		{
			return ((FindHandler)(object)Module1.Invoke.Invoke(15138)).Invoke(text, value);
		}
		catch
		{
			throw;
		}
	}

	internal static int FindLastText(string text, string value)
	{
		try
		{
			return ((FindLastHandler)(object)Module1.Invoke.Invoke(15139)).Invoke(text, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// start and length reach the handler unchecked. Any bounds error comes from the handler and is
	/// rethrown unchanged.
	/// </summary>
	internal static string SliceText(string text, int start, int length)
	{
		try
		{
			return ((SliceHandler)(object)Module1.Invoke.Invoke(15140)).Invoke(text, start, length);
		}
		catch
		{
			throw;
		}
	}

	internal static string SliceFrom(string text, int start)
	{
		try
		{
			return ((SliceFromHandler)(object)Module1.Invoke.Invoke(15141)).Invoke(text, start);
		}
		catch
		{
			throw;
		}
	}

	internal static string Combine2(string first, string second)
	{
		try
		{
			return ((Combine2Handler)(object)Module1.Invoke.Invoke(15142)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	private delegate string DescribeHandler(Exception exception);

	private delegate string DetailsHandler(Exception exception);

	private delegate bool CheckTextHandler(string text);

	private delegate string TextProvider();

	private delegate string[] SplitHandler(string text, string[] separators, StringSplitOptions options);

	private delegate int FindHandler(string text, string value);

	private delegate int FindLastHandler(string text, string value);

	private delegate string SliceHandler(string text, int start, int length);

	private delegate string SliceFromHandler(string text, int start);

	private delegate string Combine2Handler(string first, string second);
}
