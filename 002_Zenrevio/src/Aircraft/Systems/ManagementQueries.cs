/*
 * Holds static helpers for string handling and for reading Windows Management Instrumentation
 * results through System.Management, plus one instance method, Describe. Each member forwards its
 * arguments to the delegate that Module1.Invoke returns for a fixed number and returns that
 * delegate's result. A delegate of another type makes the cast throw InvalidCastException. The WMI
 * helpers' types chain in query order: query text gives a ManagementObjectSearcher, then a
 * ManagementObjectCollection, its enumerator, the current ManagementBaseObject, its
 * PropertyDataCollection, a named PropertyData, that property's value, and finally text.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;
#pragma warning disable 1591
namespace Aircraft_Systems
{
	internal class ManagementQueries
	{
		internal string Describe()
		{
			{
				// Describe is the only member that uses an instance, passing this as the
				// delegate's first argument.
				return ((DescribeHandler)Module1.Invoke.Invoke(13518))(this);
			}
		}

		/// <summary>
		/// JoinValues is private, while JoinText, with the same parameter and return types, is
		/// internal, so only JoinText is reachable from other classes.
		/// </summary>
		private static string JoinValues(string x, string y)
		{
			{
				return ((JoinValuesHandler)Module1.Invoke.Invoke(13519))(x, y);
			}
		}

		/// <summary>
		/// The class has no fields and the constructor is empty, so instances carry no state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ManagementQueries()
		{
		}

		internal static string NormalizeText(string x)
		{
			{
				return ((NormalizeTextHandler)Module1.Invoke.Invoke(13520))(x);
			}
		}

		internal static bool IsValidKey(string x)
		{
			{
				return ((IsValidKeyHandler)Module1.Invoke.Invoke(13521))(x);
			}
		}

		internal static string EncodeText(string x)
		{
			{
				return ((EncodeTextHandler)Module1.Invoke.Invoke(13522))(x);
			}
		}

		internal static bool TextMatches(string x, string y)
		{
			{
				return ((TextMatchesHandler)Module1.Invoke.Invoke(13523))(x, y);
			}
		}

		internal static int ParseCount(string x)
		{
			{
				return ((ParseCountHandler)Module1.Invoke.Invoke(13524))(x);
			}
		}

		internal static string ReadValue(string x)
		{
			{
				return ((ReadValueHandler)Module1.Invoke.Invoke(13525))(x);
			}
		}

		internal static bool ContainsText(string x, string y)
		{
			{
				return ((ContainsTextHandler)Module1.Invoke.Invoke(13526))(x, y);
			}
		}

		internal static string BuildKey(string x, string y, string z, string w)
		{
			{
				return ((BuildKeyHandler)Module1.Invoke.Invoke(13527))(x, y, z, w);
			}
		}

		internal static string JoinText(string x, string y)
		{
			{
				return ((JoinTextHandler)Module1.Invoke.Invoke(13528))(x, y);
			}
		}

		internal static string BuildPath(string x, string y, string z)
		{
			{
				return ((BuildPathHandler)Module1.Invoke.Invoke(13529))(x, y, z);
			}
		}

		internal static string ReplaceText(string x, string y, string z)
		{
			{
				return ((ReplaceTextHandler)Module1.Invoke.Invoke(13530))(x, y, z);
			}
		}

		internal static ManagementObjectSearcher CreateSearcher(string x)
		{
			{
				return ((CreateSearcherHandler)Module1.Invoke.Invoke(13531))(x);
			}
		}

		internal static ManagementObjectCollection RunQuery(ManagementObjectSearcher x)
		{
			{
				return ((RunQueryHandler)Module1.Invoke.Invoke(13532))(x);
			}
		}

		/// <summary>
		/// A System.Management enumerator starts before its first object, and its Current is valid
		/// only after MoveNext returns true. This fits the order open, advance, then ReadCurrent.
		/// </summary>
		internal static ManagementObjectCollection.ManagementObjectEnumerator OpenEnumerator(ManagementObjectCollection x)
		{
			{
				return ((OpenEnumeratorHandler)Module1.Invoke.Invoke(13533))(x);
			}
		}

		internal static ManagementBaseObject ReadCurrent(ManagementObjectCollection.ManagementObjectEnumerator x)
		{
			{
				return ((ReadCurrentHandler)Module1.Invoke.Invoke(13534))(x);
			}
		}

		internal static PropertyDataCollection GetProperties(ManagementBaseObject x)
		{
			{
				return ((GetPropertiesHandler)Module1.Invoke.Invoke(13535))(x);
			}
		}

		internal static PropertyData FindProperty(PropertyDataCollection x, string y)
		{
			{
				return ((FindPropertyHandler)Module1.Invoke.Invoke(13536))(x, y);
			}
		}

		/// <summary>
		/// A WMI property that is unset has a null value, so ToText can receive null from here.
		/// </summary>
		internal static object GetPropertyValue(PropertyData x)
		{
			{
				return ((GetPropertyValueHandler)Module1.Invoke.Invoke(13537))(x);
			}
		}

		internal static string ToText(object x)
		{
			{
				return ((ToTextHandler)Module1.Invoke.Invoke(13538))(x);
			}
		}

		/// <summary>
		/// The bool result has the shape of MoveNext's, where false means no objects remain.
		/// </summary>
		internal static bool AdvanceEnumerator(ManagementObjectCollection.ManagementObjectEnumerator x)
		{
			{
				return ((AdvanceEnumeratorHandler)Module1.Invoke.Invoke(13539))(x);
			}
		}

		/// <summary>
		/// ManagementObjectSearcher, ManagementObjectCollection and its enumerator are all
		/// IDisposable, so this single release helper fits each of them.
		/// </summary>
		internal static void ReleaseResource(IDisposable x)
		{
			{
				((ReleaseResourceHandler)Module1.Invoke.Invoke(13540))(x);
			}
		}

		private delegate string DescribeHandler(ManagementQueries p0);

		private delegate string JoinValuesHandler(string p0, string p1);

		private delegate string NormalizeTextHandler(string p0);

		private delegate bool IsValidKeyHandler(string p0);

		private delegate string EncodeTextHandler(string p0);

		private delegate bool TextMatchesHandler(string p0, string p1);

		private delegate int ParseCountHandler(string p0);

		private delegate string ReadValueHandler(string p0);

		private delegate bool ContainsTextHandler(string p0, string p1);

		private delegate string BuildKeyHandler(string p0, string p1, string p2, string p3);

		private delegate string JoinTextHandler(string p0, string p1);

		private delegate string BuildPathHandler(string p0, string p1, string p2);

		private delegate string ReplaceTextHandler(string p0, string p1, string p2);

		private delegate ManagementObjectSearcher CreateSearcherHandler(string p0);

		private delegate ManagementObjectCollection RunQueryHandler(ManagementObjectSearcher p0);

		private delegate ManagementObjectCollection.ManagementObjectEnumerator OpenEnumeratorHandler(ManagementObjectCollection p0);

		private delegate ManagementBaseObject ReadCurrentHandler(ManagementObjectCollection.ManagementObjectEnumerator p0);

		private delegate PropertyDataCollection GetPropertiesHandler(ManagementBaseObject p0);

		private delegate PropertyData FindPropertyHandler(PropertyDataCollection p0, string p1);

		private delegate object GetPropertyValueHandler(PropertyData p0);

		private delegate string ToTextHandler(object p0);

		private delegate bool AdvanceEnumeratorHandler(ManagementObjectCollection.ManagementObjectEnumerator p0);

		private delegate void ReleaseResourceHandler(IDisposable p0);
	}
}
