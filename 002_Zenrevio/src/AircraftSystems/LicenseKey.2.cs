/*
 * Names a license kind and compares keys by a resolved form of that name. One constructor maps an
 * enum value to a resolved string. The other takes a name and reads Kind immediately, so a name
 * that Kind's body rejects fails construction. Equality and hashing go through EquatableBase,
 * using ResolveText(Name) as the identity, while ToString returns the raw Name. The helpers
 * forward to bodies fetched by number through Module1.Invoke.Invoke.
 */
using System;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    internal class LicenseKey : EquatableBase<LicenseKey>
    {
        private readonly string _name;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public LicenseKey(CyvoTor.Lic.Core.LicenseType g)
        {
            // Only Product, Subscription and EvaluationProduct yield a name. Any other value
            // throws the exception that CreateException builds from a message formatted with the
            // value's text, so this constructor never completes for other values.
            _name = ((g == CyvoTor.Lic.Core.LicenseType.Product) ? StringResolver.Resolve(Module1.bdm<string>(2855912291u)) : ((g == CyvoTor.Lic.Core.LicenseType.Subscription) ? StringResolver.Resolve(Module1.bdn<string>(3573909294u)) : ((g != CyvoTor.Lic.Core.LicenseType.EvaluationProduct) ? throw CreateException(FormatLicenseText(Module1.bdo<string>(4100630053u), g.ToString())) : StringResolver.Resolve(Module1.bdo<string>(490778656u)))));
        }

        public CyvoTor.Lic.Core.LicenseType Kind
        {
            get
            {
                try
                {
                    // Kind is computed by the fetched body on each read; the class stores only
                    // _name.
                    return ((LicenseTypeGetter)Module1.Invoke.Invoke(14510))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public LicenseKey(string g)
        {
            _name = g;
            // The discard reads Kind only to run the lookup now, so an exception from it surfaces
            // at construction rather than on first use.
            _ = Kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object CreateSelfObject()
        {
            // Two keys with different Name strings are equal when ResolveText maps them to equal
            // strings, and their hash codes then come from that resolved string.
            return ResolveText(Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // This returns the unresolved name, so printed text can differ from the value used for
            // equality.
            return Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(LicenseKey g, LicenseKey h)
        {
            // The comparison is null-safe: two null keys are equal, one null key is unequal, and
            // otherwise the identity-based Equals decides.
            return EquatableBase<LicenseKey>.ReferenceOrValueEquals(g, h);
        }

        public static bool operator !=(LicenseKey g, LicenseKey h)
        {
            try
            {
                // Inequality does not reuse operator ==; it goes to its own fetched body, so
                // changing == leaves != unaffected.
                return ((LicenseEqualityOperator)Module1.Invoke.Invoke(14511))(g, h);
            }
            catch
            {
                throw;
            }
        }

        public override bool Equals(object b)
        {
            return base.Equals(b);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal static string FormatLicenseText(string g, string h)
        {
            try
            {
                return ((LicenseTextFormatter)Module1.Invoke.Invoke(14512))(g, h);
            }
            catch
            {
                throw;
            }
        }

        internal static Exception CreateException(string g)
        {
            try
            {
                return ((ExceptionFactory)Module1.Invoke.Invoke(14513))(g);
            }
            catch
            {
                throw;
            }
        }

        internal static bool TextEqualsWithComparison(string g, string h, StringComparison j)
        {
            try
            {
                // The StringComparison is passed through unchanged, so the caller chooses the case
                // and culture rules.
                return ((TextComparer)Module1.Invoke.Invoke(14514))(g, h, j);
            }
            catch
            {
                throw;
            }
        }

        internal static string ResolveText(string g)
        {
            try
            {
                return ((TextResolver)Module1.Invoke.Invoke(14515))(g);
            }
            catch
            {
                throw;
            }
        }

        private delegate CyvoTor.Lic.Core.LicenseType LicenseTypeGetter(LicenseKey p0);

        private delegate bool LicenseEqualityOperator(LicenseKey p0, LicenseKey p1);

        private delegate string LicenseTextFormatter(string p0, string p1);

        private delegate Exception ExceptionFactory(string p0);

        private delegate bool TextComparer(string p0, string p1, StringComparison p2);

        private delegate string TextResolver(string p0);
    }
}
