/*
 * Exposes string helpers and a WMI query sequence as methods that each fetch an object from
 * Module1.Invoke by a fixed numeric id, cast it to a matching private delegate and return what
 * that delegate returns. The wrappers hold no logic, so results, argument checks and exceptions
 * all come from the handlers. The WMI methods chain through their types: CreateQuery gives a
 * searcher for GetResults, whose collection feeds GetEnumerator, MoveNext and GetCurrent, then
 * GetProperties, GetProperty, GetValue and FormatValue, with Release for the disposable objects.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	internal class HostBridge
	{
		/// <summary>
		/// The only instance member: it passes this bridge to the handler, which is why
		/// ReadKeyHandler takes a HostBridge. The constructor is empty, so a bridge needs no setup
		/// first.
		/// </summary>
		internal string ReadKey()
		{
			try
			{
				// If the object returned for id 8710 is not a ReadKeyHandler, the explicit cast
				// throws InvalidCastException before any handler code runs. Every wrapper below
				// depends on the same pairing of id and delegate type.
				ReadKeyHandler handler = (ReadKeyHandler)Module1.Invoke.Invoke(8710);
				return handler(this);
			}
			catch
			{
				// A bare throw rethrows the caught exception with its original stack trace, so
				// callers see exactly what the cast or the handler threw. Every wrapper in this
				// file uses this pattern.
				throw;
			}
		}

		/// <summary>
		/// Private and static; passes both strings in order to the handler under id 8711.
		/// </summary>
		private static string Combine(string first, string second)
		{
			try
			{
				CombineHandler handler = (CombineHandler)Module1.Invoke.Invoke(8711);
				return handler(first, second);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HostBridge()
		{
		}

		internal static string Transform(string text)
		{
			try
			{
				TransformHandler handler = (TransformHandler)Module1.Invoke.Invoke(8712);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the handler's bool unchanged; this wrapper adds no null check on text.
		/// </summary>
		internal static bool IsWellFormed(string text)
		{
			try
			{
				IsWellFormedHandler handler = (IsWellFormedHandler)Module1.Invoke.Invoke(8713);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		internal static string Normalize(string text)
		{
			try
			{
				NormalizeHandler handler = (NormalizeHandler)Module1.Invoke.Invoke(8714);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		internal static bool Matches(string first, string second)
		{
			try
			{
				MatchesHandler handler = (MatchesHandler)Module1.Invoke.Invoke(8715);
				return handler(first, second);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The int comes straight from the handler, so the handler alone decides whether bad or
		/// null text yields a value or an exception.
		/// </summary>
		internal static int ParseNumber(string text)
		{
			try
			{
				ParseNumberHandler handler = (ParseNumberHandler)Module1.Invoke.Invoke(8716);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		internal static string StripPadding(string text)
		{
			try
			{
				StripPaddingHandler handler = (StripPaddingHandler)Module1.Invoke.Invoke(8717);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		internal static bool Contains(string text, string value)
		{
			try
			{
				ContainsHandler handler = (ContainsHandler)Module1.Invoke.Invoke(8718);
				return handler(text, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes the four strings in the given order; swapping arguments here changes what the
		/// handler receives.
		/// </summary>
		internal static string BuildPath(string first, string second, string third, string fourth)
		{
			try
			{
				BuildPathHandler handler = (BuildPathHandler)Module1.Invoke.Invoke(8719);
				return handler(first, second, third, fourth);
			}
			catch
			{
				throw;
			}
		}

		internal static string Join(string first, string second)
		{
			try
			{
				JoinHandler handler = (JoinHandler)Module1.Invoke.Invoke(8720);
				return handler(first, second);
			}
			catch
			{
				throw;
			}
		}

		internal static string Format(string first, string second, string third)
		{
			try
			{
				FormatHandler handler = (FormatHandler)Module1.Invoke.Invoke(8721);
				return handler(first, second, third);
			}
			catch
			{
				throw;
			}
		}

		internal static string Substitute(string first, string second, string third)
		{
			try
			{
				SubstituteHandler handler = (SubstituteHandler)Module1.Invoke.Invoke(8722);
				return handler(first, second, third);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The searcher returned here is IDisposable, as are the collection and enumerator from the
		/// next two steps. Release accepts any IDisposable, so each can be handed to it once the
		/// caller is done with it.
		/// </summary>
		internal static ManagementObjectSearcher CreateQuery(string query)
		{
			try
			{
				CreateQueryHandler handler = (CreateQueryHandler)Module1.Invoke.Invoke(8723);
				return handler(query);
			}
			catch
			{
				throw;
			}
		}

		internal static ManagementObjectCollection GetResults(ManagementObjectSearcher searcher)
		{
			try
			{
				GetResultsHandler handler = (GetResultsHandler)Module1.Invoke.Invoke(8724);
				return handler(searcher);
			}
			catch
			{
				throw;
			}
		}

		internal static ManagementObjectCollection.ManagementObjectEnumerator GetEnumerator(ManagementObjectCollection collection)
		{
			try
			{
				GetEnumeratorHandler handler = (GetEnumeratorHandler)Module1.Invoke.Invoke(8725);
				return handler(collection);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Under the ManagementObjectEnumerator contract, Current is meaningful only after MoveNext
		/// has returned true, so a loop should call MoveNext before each GetCurrent.
		/// </summary>
		internal static ManagementBaseObject GetCurrent(ManagementObjectCollection.ManagementObjectEnumerator enumerator)
		{
			try
			{
				GetCurrentHandler handler = (GetCurrentHandler)Module1.Invoke.Invoke(8726);
				return handler(enumerator);
			}
			catch
			{
				throw;
			}
		}

		internal static PropertyDataCollection GetProperties(ManagementBaseObject managementObject)
		{
			try
			{
				GetPropertiesHandler handler = (GetPropertiesHandler)Module1.Invoke.Invoke(8727);
				return handler(managementObject);
			}
			catch
			{
				throw;
			}
		}

		internal static PropertyData GetProperty(PropertyDataCollection properties, string name)
		{
			try
			{
				GetPropertyHandler handler = (GetPropertyHandler)Module1.Invoke.Invoke(8728);
				return handler(properties, name);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns object because WMI property values vary in type and may be null; FormatValue
		/// takes that object to turn it into text.
		/// </summary>
		internal static object GetValue(PropertyData property)
		{
			try
			{
				GetValueHandler handler = (GetValueHandler)Module1.Invoke.Invoke(8729);
				return handler(property);
			}
			catch
			{
				throw;
			}
		}

		internal static string FormatValue(object value)
		{
			try
			{
				FormatValueHandler handler = (FormatValueHandler)Module1.Invoke.Invoke(8730);
				return handler(value);
			}
			catch
			{
				throw;
			}
		}

		internal static bool MoveNext(ManagementObjectCollection.ManagementObjectEnumerator enumerator)
		{
			try
			{
				MoveNextHandler handler = (MoveNextHandler)Module1.Invoke.Invoke(8731);
				return handler(enumerator);
			}
			catch
			{
				throw;
			}
		}

		internal static void Release(IDisposable disposable)
		{
			try
			{
				ReleaseHandler handler = (ReleaseHandler)Module1.Invoke.Invoke(8732);
				handler(disposable);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each delegate's signature mirrors the wrapper that casts to it. Changing a wrapper's
		/// parameters or return type means changing its delegate and what Module1.Invoke supplies
		/// for that id, or the cast fails.
		/// </summary>
		private delegate string ReadKeyHandler(HostBridge bridge);

		private delegate string CombineHandler(string first, string second);

		private delegate string TransformHandler(string text);

		private delegate bool IsWellFormedHandler(string text);

		private delegate string NormalizeHandler(string text);

		private delegate bool MatchesHandler(string first, string second);

		private delegate int ParseNumberHandler(string text);

		private delegate string StripPaddingHandler(string text);

		private delegate bool ContainsHandler(string text, string value);

		private delegate string BuildPathHandler(string first, string second, string third, string fourth);

		private delegate string JoinHandler(string first, string second);

		private delegate string FormatHandler(string first, string second, string third);

		private delegate string SubstituteHandler(string first, string second, string third);

		private delegate ManagementObjectSearcher CreateQueryHandler(string query);

		private delegate ManagementObjectCollection GetResultsHandler(ManagementObjectSearcher searcher);

		private delegate ManagementObjectCollection.ManagementObjectEnumerator GetEnumeratorHandler(ManagementObjectCollection collection);

		private delegate ManagementBaseObject GetCurrentHandler(ManagementObjectCollection.ManagementObjectEnumerator enumerator);

		private delegate PropertyDataCollection GetPropertiesHandler(ManagementBaseObject managementObject);

		private delegate PropertyData GetPropertyHandler(PropertyDataCollection properties, string name);

		private delegate object GetValueHandler(PropertyData property);

		private delegate string FormatValueHandler(object value);

		private delegate bool MoveNextHandler(ManagementObjectCollection.ManagementObjectEnumerator enumerator);

		/// <summary>
		/// Returns void, so Release can signal failure only by throwing.
		/// </summary>
		private delegate void ReleaseHandler(IDisposable disposable);
	}
}
