/*
 * An exception that holds an integer error code and an optional detail string. The ErrorKind and
 * NullableIntBox constructors both reduce their argument to an int and chain to the int
 * constructor. Message is produced by a handler fetched by key from Module1.Invoke and given this
 * instance.
 */
using System;
using System.Runtime.CompilerServices;

internal class ErrorCodeException : Exception
{
	private int _errorCode;

	private readonly string _detail;

	public int ErrorCode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _errorCode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_errorCode = value;
		}
	}

	public string Detail
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _detail;
		}
	}

	/// <summary>
	/// detail defaults to an empty string rather than null, so Detail is "" when none is given. It
	/// is readonly and set only here.
	/// </summary>
	public ErrorCodeException(int errorCode, string detail = "")
	{
		ErrorCode = errorCode;
		_detail = detail;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ErrorCodeException(ErrorCodes.ErrorKind kind, string detail = "")
		: this((int)kind, detail)
	{
	}

	/// <summary>
	/// The code is read as box.Value.Value before the chained constructor runs, so a null box
	/// throws NullReferenceException instead of producing an exception object.
	/// </summary>
	public ErrorCodeException(NullableIntBox box, string detail = "")
		: this(box.Value.Value, detail)
	{
	}

	public override string Message
	{
		get
		{
			try
			{
				return ((MessageHandler)(object)Module1.Invoke.Invoke(15154)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
	}

	internal static string Combine2(string first, string second)
	{
		try
		{
			return ((Combine2Handler)(object)Module1.Invoke.Invoke(15155)).Invoke(first, second);
		}
		catch
		{
			throw;
		}
	}

	private delegate string MessageHandler(ErrorCodeException exception);

	private delegate string Combine2Handler(string first, string second);
}
