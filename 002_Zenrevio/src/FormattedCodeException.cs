/*
 * An ErrorCodeException whose detail is always empty, since both constructors pass "". Its
 * ToString text comes from a handler fetched by key from Module1.Invoke and given this instance.
 */
using System.Runtime.CompilerServices;

internal class FormattedCodeException : ErrorCodeException
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public FormattedCodeException(int errorCode)
		: base(errorCode, "")
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FormattedCodeException(ErrorCodes.ErrorKind kind)
		: base(kind, "")
	{
	}

	public override string ToString()
	{
		try
		{
			return ((ToStringHandler)(object)Module1.Invoke.Invoke(15158)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Takes a single format argument and hands format and arg to the handler unchanged.
	/// </summary>
	internal static string FormatText(string format, object arg)
	{
		try
		{
			return ((FormatTextHandler)(object)Module1.Invoke.Invoke(15159)).Invoke(format, arg);
		}
		catch
		{
			throw;
		}
	}

	private delegate string ToStringHandler(FormattedCodeException exception);

	private delegate string FormatTextHandler(string format, object arg);
}
