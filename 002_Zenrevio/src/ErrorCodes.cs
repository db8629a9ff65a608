/*
 * Holds error-code numbers and helpers that turn them into message text. The numbers are the
 * ErrorKind values 71 to 85 with no 80, a set of negative int constants and Code1017. Several
 * string properties come from Module1's bfv, bfw and bfy lookups with fixed keys. GetMessage,
 * GetBaseMessage, DescribeException and the string helpers each fetch a delegate by integer key
 * from Module1.Invoke, cast it to a private delegate type, call it and rethrow any exception
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;

internal static class ErrorCodes
{
	/// <summary>
	/// ErrorCodeException's ErrorKind constructor casts these members to int, so each numeric value
	/// here is the exact code that exception reports. There is no member with the value 80.
	/// </summary>
	public enum ErrorKind
	{
		Code71 = 71,
		Code72 = 72,
		Code73 = 73,
		Code74 = 74,
		Code75 = 75,
		Code76 = 76,
		Code77 = 77,
		Code78 = 78,
		Code79 = 79,
		Code81 = 81,
		Code82 = 82,
		Code83 = 83,
		Code84 = 84,
		Code85 = 85
	}

	/// <summary>
	/// These constants are all negative while every ErrorKind value is positive, so the two sets
	/// cannot collide when both are stored in ErrorCodeException.ErrorCode.
	/// </summary>
	public const int Code1030 = -1030;

	public const int Code1031 = -1031;

	public const int Code1032 = -1032;

	public const int Code3 = -3;

	public const int Code132 = -132;

	public const int Code136 = -136;

	private const string SupportMessage = "Please contact support at support@simvendor.example.";

	/// <summary>
	/// A property rather than a const, so -1017 is read at run time and not copied into calling
	/// assemblies at compile time as the const values above are.
	/// </summary>
	public static int Code1017
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return -1017;
		}
	}

	public static string ContactText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The text comes from Module1.bfv with a fixed key rather than from a literal in this
			// class.
			return Module1.bfv<string>(2993548887u);
		}
	}

	public static string DescribeException(Exception exception, string first, string second)
	{
		try
		{
			return ((DescribeExceptionHandler)(object)Module1.Invoke.Invoke(15124)).Invoke(exception, first, second);
		}
		catch
		{
			throw;
		}
	}

	public static string CodeFormat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Module1.bfy<string>(799260091u);
		}
	}

	private static string GenericFormat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Module1.bfw<string>(1329706195u);
		}
	}

	/// <summary>
	/// Has the same signature as GetMessage but is private and uses a different key, so outside
	/// code can reach only GetMessage.
	/// </summary>
	private static string GetBaseMessage(int? code, string message)
	{
		try
		{
			return ((BaseMessageHandler)(object)Module1.Invoke.Invoke(15125)).Invoke(code, message);
		}
		catch
		{
			throw;
		}
	}

	private static string DefaultCodeText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Module1.bfw<string>(2208186684u);
		}
	}

	/// <summary>
	/// code is nullable, so callers can ask for a message without a number. Both arguments go to
	/// the handler as given.
	/// </summary>
	public static string GetMessage(int? code, string message)
	{
		try
		{
			return ((MessageHandler)(object)Module1.Invoke.Invoke(15126)).Invoke(code, message);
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
			return ((CheckTextHandler)(object)Module1.Invoke.Invoke(15127)).Invoke(text);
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
			return ((Combine3Handler)(object)Module1.Invoke.Invoke(15128)).Invoke(first, second, third);
		}
		catch
		{
			throw;
		}
	}

	internal static string ToText(object value)
	{
		try
		{
			return ((ToTextHandler)(object)Module1.Invoke.Invoke(15129)).Invoke(value);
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
			return ((Combine2Handler)(object)Module1.Invoke.Invoke(15130)).Invoke(first, second);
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
			return ((CombineAllHandler)(object)Module1.Invoke.Invoke(15131)).Invoke(parts);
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
			return ((Combine4Handler)(object)Module1.Invoke.Invoke(15132)).Invoke(first, second, third, fourth);
		}
		catch
		{
			throw;
		}
	}

	private delegate string DescribeExceptionHandler(Exception exception, string first, string second);

	private delegate string BaseMessageHandler(int? code, string message);

	private delegate string MessageHandler(int? code, string message);

	private delegate bool CheckTextHandler(string text);

	private delegate string Combine3Handler(string first, string second, string third);

	private delegate string ToTextHandler(object value);

	private delegate string Combine2Handler(string first, string second);

	private delegate string CombineAllHandler(string[] parts);

	private delegate string Combine4Handler(string first, string second, string third, string fourth);
}
