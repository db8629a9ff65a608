/*
 * Groups wrappers over System.Management queries and string helpers; every method casts the
 * delegate that Module1.Invoke returns for a fixed index and calls it with its own arguments. The
 * WMI signatures chain: QueryWmi gives a searcher and GetWmiResults a collection. GetWmiEnumerator
 * walks that collection, and GetWmiProperties, GetWmiProperty and GetPropertyValue reach one
 * value, which ConvertValueToText turns into a string.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop {
	internal class WmiProxy {
		private delegate string DescribeHandler(WmiProxy p0);
		private delegate string ResolveTextHandler(string p0, string p1);
		private delegate string NormalizeInputHandler(string p0);
		private delegate bool IsValidInputHandler(string p0);
		private delegate string FormatInputHandler(string p0);
		private delegate bool AreEqualTextHandler(string p0, string p1);
		private delegate int ParseCountHandler(string p0);
		private delegate string EncodeTextHandler(string p0);
		private delegate bool StartsWithTextHandler(string p0, string p1);
		private delegate string ReplaceInTextHandler(string p0, string p1, string p2, string p3);
		private delegate string JoinTextHandler(string p0, string p1);
		private delegate string BuildPathHandler(string p0, string p1, string p2);
		private delegate string FormatTemplateHandler(string p0, string p1, string p2);
		private delegate System.Management.ManagementObjectSearcher QueryWmiHandler(string p0);
		private delegate System.Management.ManagementObjectCollection GetWmiResultsHandler(System.Management.ManagementObjectSearcher p0);
		private delegate System.Management.ManagementObjectCollection.ManagementObjectEnumerator GetWmiEnumeratorHandler(System.Management.ManagementObjectCollection p0);
		private delegate System.Management.ManagementBaseObject MoveNextWmiObjectHandler(System.Management.ManagementObjectCollection.ManagementObjectEnumerator p0);
		private delegate System.Management.PropertyDataCollection GetWmiPropertiesHandler(System.Management.ManagementBaseObject p0);
		private delegate System.Management.PropertyData GetWmiPropertyHandler(System.Management.PropertyDataCollection p0, string p1);
		private delegate object GetPropertyValueHandler(System.Management.PropertyData p0);
		private delegate string ConvertValueToTextHandler(object p0);
		private delegate bool HasNextWmiObjectHandler(System.Management.ManagementObjectCollection.ManagementObjectEnumerator p0);
		private delegate void DisposeResourceHandler(System.IDisposable p0);

		internal string Describe() {
			try {
				// Describe is the only instance member and passes this to its handler, though the
				// class holds no fields of its own.
				return ((DescribeHandler)Module1.Invoke.Invoke(8780))(this);
			}
			catch {
				// A bare throw rethrows the exception from the lookup, the cast or the handler
				// with its stack trace intact, and a delegate of another type fails the cast with
				// InvalidCastException; every wrapper here behaves the same way.
				throw;
			}
		}

		private static string ResolveText(string x, string y) {
			try {
				return ((ResolveTextHandler)Module1.Invoke.Invoke(8781))(x, y);
			}
			catch {
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WmiProxy() {
		}

		internal static string NormalizeInput(string x) {
			try {
				return ((NormalizeInputHandler)Module1.Invoke.Invoke(8782))(x);
			}
			catch {
				throw;
			}
		}

		internal static bool IsValidInput(string x) {
			try {
				return ((IsValidInputHandler)Module1.Invoke.Invoke(8783))(x);
			}
			catch {
				throw;
			}
		}

		internal static string FormatInput(string x) {
			try {
				return ((FormatInputHandler)Module1.Invoke.Invoke(8784))(x);
			}
			catch {
				throw;
			}
		}

		internal static bool AreEqualText(string x, string y) {
			try {
				return ((AreEqualTextHandler)Module1.Invoke.Invoke(8785))(x, y);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// Returns an int derived from a string; what an unparsable input yields is left to the
		/// handler.
		/// </summary>
		internal static int ParseCount(string x) {
			try {
				return ((ParseCountHandler)Module1.Invoke.Invoke(8786))(x);
			}
			catch {
				throw;
			}
		}

		internal static string EncodeText(string x) {
			try {
				return ((EncodeTextHandler)Module1.Invoke.Invoke(8787))(x);
			}
			catch {
				throw;
			}
		}

		internal static bool StartsWithText(string x, string y) {
			try {
				return ((StartsWithTextHandler)Module1.Invoke.Invoke(8788))(x, y);
			}
			catch {
				throw;
			}
		}

		internal static string ReplaceInText(string x, string y, string z, string aa) {
			try {
				return ((ReplaceInTextHandler)Module1.Invoke.Invoke(8789))(x, y, z, aa);
			}
			catch {
				throw;
			}
		}

		internal static string JoinText(string x, string y) {
			try {
				return ((JoinTextHandler)Module1.Invoke.Invoke(8790))(x, y);
			}
			catch {
				throw;
			}
		}

		internal static string BuildPath(string x, string y, string z) {
			try {
				return ((BuildPathHandler)Module1.Invoke.Invoke(8791))(x, y, z);
			}
			catch {
				throw;
			}
		}

		internal static string FormatTemplate(string x, string y, string z) {
			try {
				return ((FormatTemplateHandler)Module1.Invoke.Invoke(8792))(x, y, z);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// ManagementObjectSearcher implements IDisposable, so the returned searcher can be handed
		/// to DisposeResource once its results have been read.
		/// </summary>
		internal static System.Management.ManagementObjectSearcher QueryWmi(string x) {
			try {
				return ((QueryWmiHandler)Module1.Invoke.Invoke(8793))(x);
			}
			catch {
				throw;
			}
		}

		internal static System.Management.ManagementObjectCollection GetWmiResults(System.Management.ManagementObjectSearcher x) {
			try {
				return ((GetWmiResultsHandler)Module1.Invoke.Invoke(8794))(x);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// HasNextWmiObject and MoveNextWmiObject both take this enumerator, so the position it
		/// holds is state shared between their calls.
		/// </summary>
		internal static System.Management.ManagementObjectCollection.ManagementObjectEnumerator GetWmiEnumerator(System.Management.ManagementObjectCollection x) {
			try {
				return ((GetWmiEnumeratorHandler)Module1.Invoke.Invoke(8795))(x);
			}
			catch {
				throw;
			}
		}

		internal static System.Management.ManagementBaseObject MoveNextWmiObject(System.Management.ManagementObjectCollection.ManagementObjectEnumerator x) {
			try {
				return ((MoveNextWmiObjectHandler)Module1.Invoke.Invoke(8796))(x);
			}
			catch {
				throw;
			}
		}

		internal static System.Management.PropertyDataCollection GetWmiProperties(System.Management.ManagementBaseObject x) {
			try {
				return ((GetWmiPropertiesHandler)Module1.Invoke.Invoke(8797))(x);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// Takes the collection produced by GetWmiProperties plus a property name and returns one
		/// PropertyData, whose value GetPropertyValue reads as an untyped object.
		/// </summary>
		internal static System.Management.PropertyData GetWmiProperty(System.Management.PropertyDataCollection x, string y) {
			try {
				return ((GetWmiPropertyHandler)Module1.Invoke.Invoke(8798))(x, y);
			}
			catch {
				throw;
			}
		}

		internal static object GetPropertyValue(System.Management.PropertyData x) {
			try {
				return ((GetPropertyValueHandler)Module1.Invoke.Invoke(8799))(x);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// Accepts object so the untyped result of GetPropertyValue can be passed straight in and
		/// returned as text.
		/// </summary>
		internal static string ConvertValueToText(object x) {
			try {
				return ((ConvertValueToTextHandler)Module1.Invoke.Invoke(8800))(x);
			}
			catch {
				throw;
			}
		}

		internal static bool HasNextWmiObject(System.Management.ManagementObjectCollection.ManagementObjectEnumerator x) {
			try {
				return ((HasNextWmiObjectHandler)Module1.Invoke.Invoke(8801))(x);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// Takes System.IDisposable so the searcher, the collection and the enumerator, which all
		/// implement it, share one release path.
		/// </summary>
		internal static void DisposeResource(System.IDisposable x) {
			try {
				((DisposeResourceHandler)Module1.Invoke.Invoke(8802))(x);
			}
			catch {
				throw;
			}
		}
	}
}
