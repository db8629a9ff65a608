/*
 * Base for types compared by value. A subclass overrides GetEqualityComponent, and Equals,
 * GetHashCode and ToString then use that component. They fall back to reference behaviour while
 * the component is the object itself, and AreEqual gives operators a null-aware comparison.
 */
using System;

abstract class ValueObject<T0> where T0 : class
{
    /// <summary>
    /// The as cast yields null for objects of other types, which Equals(T0) reports as false.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as T0);
    public bool Equals(T0 value)
    {
        if (value != null)
        {
            // Equality here compares the equality components themselves; the default component
            // (the object itself) falls back to reference equality.
            var other = value as ValueObject<T0>;
            if (other == null)
            {
                return false;
            }

            object mine = GetEqualityComponent();
            object theirs = other.GetEqualityComponent();
            // If either side still uses the default component, the comparison reduces to reference
            // identity, so an instance without an override equals only itself.
            if (ReferenceEquals(mine, this) || ReferenceEquals(theirs, other))
            {
                return ReferenceEquals(this, other);
            }

            // object.Equals treats two null components as equal and a single null as unequal.
            return object.Equals(mine, theirs);
        }

        return false;
    }

    protected virtual object GetEqualityComponent() => this;
    public override int GetHashCode() => ReferenceEquals(GetEqualityComponent(), this) ? base.GetHashCode() : ValueObject<T0>.ComputeHash(GetEqualityComponent());
    public override string ToString() => ReferenceEquals(GetEqualityComponent(), this) ? base.ToString() : ValueObject<T0>.DescribeValue(GetEqualityComponent());

    protected static bool AreEqual(T0 left, T0 right)
    {
        // Because T0 is only constrained to class, == here is reference equality, which also
        // covers both operands being null.
        if (left == right)
        {
            return true;
        }

        if (left == null || right == null)
        {
            return false;
        }

        return ValueObject<T0>.ObjectEquals(left, right);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected ValueObject()
    {
    }

    /// <summary>
    /// These helpers call straight through on value, so a null component would throw
    /// NullReferenceException in GetHashCode or ToString.
    /// </summary>
    internal static int ComputeHash(object value) => value.GetHashCode();
    internal static string DescribeValue(object value) => value.ToString();
    internal static bool ObjectEquals(object left, object right) => left.Equals(right);
}
