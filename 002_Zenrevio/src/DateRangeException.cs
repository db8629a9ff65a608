/*
 * An exception that carries a Start and an End DateTime, which callers set after construction
 * through the public setters. Its ToString text and the static CombineAll helper both come from
 * delegates fetched by integer key from Module1.Invoke.
 */
using System;
using System.Runtime.CompilerServices;

internal class DateRangeException : Exception
{
	private DateTime _start;

	private DateTime _end;

	public DateTime Start
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _start;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_start = value;
		}
	}

	public DateTime End
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _end;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_end = value;
		}
	}

	/// <summary>
	/// The handler receives this instance, so the text it builds can draw on Start, End and the
	/// base Exception members. Anything it throws passes through unchanged.
	/// </summary>
	public override string ToString()
	{
		try
		{
			return ((ToStringHandler)(object)Module1.Invoke.Invoke(15156)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DateRangeException()
	{
	}

	internal static string CombineAll(string[] parts)
	{
		try
		{
			return ((CombineAllHandler)(object)Module1.Invoke.Invoke(15157)).Invoke(parts);
		}
		catch
		{
			throw;
		}
	}

	private delegate string ToStringHandler(DateRangeException exception);

	private delegate string CombineAllHandler(string[] parts);
}
