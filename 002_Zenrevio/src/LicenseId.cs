/*
 * Wraps a license name string as a value object. It is built either from a LicenseType, where each
 * of three known kinds maps to a name run through ActivationConfig.Encode, or directly from a
 * string. Equality and hashing come from the ValueObject base, which compares the canonicalized
 * name, so two ids whose names canonicalize alike are equal.
 */
using CyvoTor.Lic.Core;
using System;

class LicenseId : ValueObject<LicenseId>
{
    private readonly string _name;

    public string Name
    {
        get
        {
            return _name;
        }
    }

    /// <summary>
    /// Any LicenseType other than the three listed cases falls through the switch to the throw, and
    /// the value's name is formatted into the message.
    /// </summary>
    public LicenseId(LicenseType g)
    {
        switch (g)
        {
            case LicenseType.Product:
                _name = ActivationConfig.Encode(Module1.bfv<string>(3107932032u));
                return;
            case LicenseType.Subscription:
                _name = ActivationConfig.Encode(Module1.bfw<string>(3994297276u));
                return;
            case LicenseType.EvaluationProduct:
                _name = ActivationConfig.Encode(Module1.bfz<string>(633430904u));
                return;
        }

        throw CreateException(FormatMessage(Module1.bfv<string>(2502388111u), g.ToString()));
    }

    public LicenseType Kind
    {
        get
        {
            return ((GetKindDelegate)Module1.Invoke.Invoke(15044))(this);
        }
    }

    /// <summary>
    /// The name is stored before Kind is read, because the kind lookup receives this instance and
    /// works from its name.
    /// </summary>
    public LicenseId(string g)
    {
        _name = g;

        // The result is discarded, so this read only forces the kind lookup to run on the new name
        // during construction.
        _ = Kind;
    }

    /// <summary>
    /// The base Equals and GetHashCode use this component, so ids are compared by canonical name
    /// rather than by reference.
    /// </summary>
    protected override object GetEqualityComponent() => Canonicalize(Name);
    public override string ToString() => Name;
    /// <summary>
    /// AreEqual settles identical references and null operands before it compares canonical names.
    /// </summary>
    public static bool operator ==(LicenseId g, LicenseId h) => ValueObject<LicenseId>.AreEqual(g, h);
    public static bool operator !=(LicenseId g, LicenseId h) => ((EqualityDelegate)Module1.Invoke.Invoke(15045))(g, h);
    internal static string FormatMessage(string g, string h) => ((FormatMessageDelegate)Module1.Invoke.Invoke(15046))(g, h);
    internal static Exception CreateException(string g) => ((CreateExceptionDelegate)Module1.Invoke.Invoke(15047))(g);
    internal static bool EqualsWithComparison(string g, string h, StringComparison j) => ((EqualsWithComparisonDelegate)Module1.Invoke.Invoke(15048))(g, h, j);
    internal static string Canonicalize(string g) => ((CanonicalizeDelegate)Module1.Invoke.Invoke(15049))(g);
    delegate LicenseType GetKindDelegate(LicenseId p0); delegate bool EqualityDelegate(LicenseId p0, LicenseId p1); delegate string FormatMessageDelegate(string p0, string p1); delegate Exception CreateExceptionDelegate(string p0); delegate bool EqualsWithComparisonDelegate(string p0, string p1, StringComparison p2); delegate string CanonicalizeDelegate(string p0);
}
