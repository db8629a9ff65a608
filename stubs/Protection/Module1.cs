// Stand-in for the protection that the shipped programs carried (see DESIGN.md): it holds no hidden
// member body and no hidden string. Invoke throws, naming the hidden member's number; each string
// reader returns a marker that holds the key, never text. Nothing registers bodies in it.
using System;

internal static partial class Module1
{
    public static Func<int, Delegate> Invoke = n => throw new NotSupportedException("hidden member " + n);

    /// <summary>A hidden reader of the indicator states (002's PowerComponent): it throws as Invoke does.</summary>
    public static CyvoTor.IndicatorReading GetIndicatorState(int n) => throw new NotSupportedException("hidden member GetIndicatorState " + n);

    private static T Marker<T>(uint key) => typeof(T) == typeof(string) ? (T)(object)("#" + key.ToString("X8")) : default(T);

    public static T ReadConstant<T>(uint key) => Marker<T>(key);
    public static T ReadString<T>(uint key) => Marker<T>(key);
    public static T aaa<T>(uint key) => Marker<T>(key);
    public static T aab<T>(uint key) => Marker<T>(key);
    public static T aac<T>(uint key) => Marker<T>(key);
    public static T aad<T>(uint key) => Marker<T>(key);
    public static T aae<T>(uint key) => Marker<T>(key);
    public static T asx<T>(uint key) => Marker<T>(key);
    public static T asz<T>(uint key) => Marker<T>(key);
    public static T ata<T>(uint key) => Marker<T>(key);
    public static T atb<T>(uint key) => Marker<T>(key);
    public static T atc<T>(uint key) => Marker<T>(key);
    public static T atd<T>(uint key) => Marker<T>(key);
    public static T ate<T>(uint key) => Marker<T>(key);
    public static T atf<T>(uint key) => Marker<T>(key);
    public static T bbw<T>(uint key) => Marker<T>(key);
    public static T bbx<T>(uint key) => Marker<T>(key);
    public static T bby<T>(uint key) => Marker<T>(key);
    public static T bbz<T>(uint key) => Marker<T>(key);
    public static T bdl<T>(uint key) => Marker<T>(key);
    public static T bdm<T>(uint key) => Marker<T>(key);
    public static T bdn<T>(uint key) => Marker<T>(key);
    public static T bdo<T>(uint key) => Marker<T>(key);
    public static T bdp<T>(uint key) => Marker<T>(key);
    public static T bfv<T>(uint key) => Marker<T>(key);
    public static T bfw<T>(uint key) => Marker<T>(key);
    public static T bfx<T>(uint key) => Marker<T>(key);
    public static T bfy<T>(uint key) => Marker<T>(key);
    public static T bfz<T>(uint key) => Marker<T>(key);
    public static T bga<T>(uint key) => Marker<T>(key);
    public static T bgb<T>(uint key) => Marker<T>(key);
    public static T bgc<T>(uint key) => Marker<T>(key);
    public static T bgd<T>(uint key) => Marker<T>(key);
    public static T gk<T>(uint key) => Marker<T>(key);
    public static T gl<T>(uint key) => Marker<T>(key);
    public static T gm<T>(uint key) => Marker<T>(key);
    public static T gn<T>(uint key) => Marker<T>(key);
    public static T go<T>(uint key) => Marker<T>(key);
    public static T ym<T>(uint key) => Marker<T>(key);
    public static T yn<T>(uint key) => Marker<T>(key);
    public static T yo<T>(uint key) => Marker<T>(key);
    public static T yp<T>(uint key) => Marker<T>(key);
    public static T yq<T>(uint key) => Marker<T>(key);
}

/// <summary>The hidden value readers called on Invoke by member number: they throw as Invoke does.</summary>
internal static class HiddenValueReaders { public static double ReadValue(this Func<int, Delegate> invoke, int n) => throw new NotSupportedException("hidden member " + n); }

/// <summary>The second call form of the same protection: <c>MethodProxy.Invoke.Invoke(n)</c>.</summary>
internal static class MethodProxy
{
    public static Func<int, Delegate> Invoke = Module1.Invoke;
}

/// <summary>The protection's string table, read by number: a marker holding the key, never text.</summary>
internal static class TextLookup
{
    public static string ResolveString(int key) => "#" + key.ToString("X8");
}
