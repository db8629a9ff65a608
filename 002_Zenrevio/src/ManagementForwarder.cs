/*
 * Static helpers for string handling and for WMI queries through System.Management, plus one
 * instance method, Describe. Each member fetches a delegate from Module1.Invoke.Invoke by a
 * numeric id, casts it to its matching private delegate type and passes its arguments through
 * unchanged. The behaviour therefore lives behind that lookup, and each wrapper only fixes the
 * signature. The WMI helpers form a chain: CreateSearcher, GetResults, GetEnumerator, then
 * MoveNext and ReadCurrent per object, then GetProperties, FindProperty, GetPropertyValue and
 * ToText, with ReleaseResource for the disposable pieces.
 */
using System;
using System.Management;

internal class ManagementForwarder
{
    /// <summary>
    /// Describe is the only instance member, and it hands the current instance to its delegate as
    /// the sole argument.
    /// </summary>
    internal string Describe()
    {
        return ((DescribeDelegate)Module1.Invoke.Invoke(15016))(this);
    }

    private static string Combine(string x, string y) => ((CombineDelegate)Module1.Invoke.Invoke(15017))(x, y);

    internal static string Normalize(string x) => ((NormalizeDelegate)Module1.Invoke.Invoke(15018))(x);
    internal static bool IsBlank(string x) => ((IsBlankDelegate)Module1.Invoke.Invoke(15019))(x);
    internal static string Unwrap(string x) => ((UnwrapDelegate)Module1.Invoke.Invoke(15020))(x);
    internal static bool Matches(string x, string y) => ((MatchesDelegate)Module1.Invoke.Invoke(15021))(x, y);
    internal static int Measure(string x) => ((MeasureDelegate)Module1.Invoke.Invoke(15022))(x);
    internal static string Simplify(string x) => ((SimplifyDelegate)Module1.Invoke.Invoke(15023))(x);
    internal static bool Contains(string x, string y) => ((ContainsDelegate)Module1.Invoke.Invoke(15024))(x, y);
    internal static string Format(string x, string y, string z, string aa) => ((FormatDelegate)Module1.Invoke.Invoke(15025))(x, y, z, aa);
    internal static string Join(string x, string y) => ((JoinDelegate)Module1.Invoke.Invoke(15026))(x, y);
    internal static string Replace(string x, string y, string z) => ((ReplaceDelegate)Module1.Invoke.Invoke(15027))(x, y, z);
    internal static string Substitute(string x, string y, string z) => ((SubstituteDelegate)Module1.Invoke.Invoke(15028))(x, y, z);
    /// <summary>
    /// The searcher, the collection and the enumerator this chain produces are all IDisposable,
    /// which is the type ReleaseResource accepts.
    /// </summary>
    internal static ManagementObjectSearcher CreateSearcher(string x) => ((CreateSearcherDelegate)Module1.Invoke.Invoke(15029))(x);
    internal static ManagementObjectCollection GetResults(ManagementObjectSearcher x) => ((GetResultsDelegate)Module1.Invoke.Invoke(15030))(x);
    internal static ManagementObjectCollection.ManagementObjectEnumerator GetEnumerator(ManagementObjectCollection x) => ((GetEnumeratorDelegate)Module1.Invoke.Invoke(15031))(x);
    /// <summary>
    /// A ManagementObjectEnumerator's Current is only meaningful after MoveNext has returned true,
    /// so ReadCurrent belongs after a successful MoveNext.
    /// </summary>
    internal static ManagementBaseObject ReadCurrent(ManagementObjectCollection.ManagementObjectEnumerator x) => ((ReadCurrentDelegate)Module1.Invoke.Invoke(15032))(x);
    internal static PropertyDataCollection GetProperties(ManagementBaseObject x) => ((GetPropertiesDelegate)Module1.Invoke.Invoke(15033))(x);
    internal static PropertyData FindProperty(PropertyDataCollection x, string y) => ((FindPropertyDelegate)Module1.Invoke.Invoke(15034))(x, y);
    /// <summary>
    /// A WMI property's Value can be null when the property is unset, so ToText may receive null.
    /// </summary>
    internal static object GetPropertyValue(PropertyData x) => ((GetPropertyValueDelegate)Module1.Invoke.Invoke(15035))(x);
    internal static string ToText(object x) => ((ToTextDelegate)Module1.Invoke.Invoke(15036))(x);
    internal static bool MoveNext(ManagementObjectCollection.ManagementObjectEnumerator x) => ((MoveNextDelegate)Module1.Invoke.Invoke(15037))(x);
    internal static void ReleaseResource(IDisposable x) => ((ReleaseDelegate)Module1.Invoke.Invoke(15038))(x);
    /// <summary>
    /// Each delegate's parameters mirror its wrapper, and Describe's takes the instance as p0; if
    /// an id resolves to a delegate of another type, the cast throws InvalidCastException.
    /// </summary>
    private delegate string DescribeDelegate(ManagementForwarder p0); private delegate string CombineDelegate(string p0, string p1); private delegate string NormalizeDelegate(string p0); private delegate bool IsBlankDelegate(string p0); private delegate string UnwrapDelegate(string p0); private delegate bool MatchesDelegate(string p0, string p1); private delegate int MeasureDelegate(string p0); private delegate string SimplifyDelegate(string p0); private delegate bool ContainsDelegate(string p0, string p1); private delegate string FormatDelegate(string p0, string p1, string p2, string p3); private delegate string JoinDelegate(string p0, string p1); private delegate string ReplaceDelegate(string p0, string p1, string p2); private delegate string SubstituteDelegate(string p0, string p1, string p2); private delegate ManagementObjectSearcher CreateSearcherDelegate(string p0); private delegate ManagementObjectCollection GetResultsDelegate(ManagementObjectSearcher p0); private delegate ManagementObjectCollection.ManagementObjectEnumerator GetEnumeratorDelegate(ManagementObjectCollection p0); private delegate ManagementBaseObject ReadCurrentDelegate(ManagementObjectCollection.ManagementObjectEnumerator p0); private delegate PropertyDataCollection GetPropertiesDelegate(ManagementBaseObject p0); private delegate PropertyData FindPropertyDelegate(PropertyDataCollection p0, string p1); private delegate object GetPropertyValueDelegate(PropertyData p0); private delegate string ToTextDelegate(object p0); private delegate bool MoveNextDelegate(ManagementObjectCollection.ManagementObjectEnumerator p0); private delegate void ReleaseDelegate(IDisposable p0);
}
