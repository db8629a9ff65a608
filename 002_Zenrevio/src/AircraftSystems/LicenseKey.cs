/*
 * Wraps a license key name as a value object whose equality and hash come from a normalized form
 * of the name, while ToString returns the name as stored. A key is built either from a
 * LicenseType, which picks a name through KeyNames.Resolve, or from a raw name, which is checked
 * by reading KeyType during construction. Most other members forward to a delegate fetched from
 * Module1.Invoke.Invoke by a fixed index, cast to the matching private delegate type and called;
 * their catch blocks rethrow the exception unchanged.
 */
using CyvoTor.Lic.Core;
using System;
using System.Runtime.CompilerServices;
namespace AircraftSystems {
    internal class LicenseKey : ValueObject<LicenseKey> {
        private readonly string name;
        public string Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return name;
            }
        }
        /// <summary>
        /// Only the three listed types yield a key; any other value, including a number cast to
        /// LicenseType that names no member, falls out of the switch and throws the exception built
        /// by CreateError from FormatText and the type's text.
        /// </summary>
        public LicenseKey(LicenseType type) {
            switch (type) {
                case LicenseType.Product:
                    name = KeyNames.Resolve("PRODUCT_EVAL");
                    return;
                case LicenseType.Subscription:
                    name = KeyNames.Resolve("SAAS_DAY_PASS");
                    return;
                case LicenseType.EvaluationProduct:
                    name = KeyNames.Resolve("ZZZ_PRODUCT_EVAL_DONT_USE");
                    return;
            }
            throw CreateError(FormatText("11030", type.ToString()));
        }
        public LicenseType KeyType {
            get {
                try {
                  return ((KeyTypeCall)(Module1.Invoke.Invoke(14486)))(this);
                }
                catch {
                    throw;
                }
            }
        }
        public LicenseKey(string name) {
            this.name = name;
            // The value is discarded; reading it only lets any exception KeyType raises for this
            // name abort construction, and it must come after the assignment because KeyType
            // receives this instance.
            LicenseType keyType = KeyType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetEqualityComponent() {
            // Two keys whose names normalize to the same string are equal and hash alike, even
            // when their ToString results differ.
            return NormalizeName(Name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(LicenseKey g,LicenseKey h) {
            // AreEqual settles the same-reference and null cases itself and then calls Equals, so
            // this operator never calls back into itself.
            return ValueObject<LicenseKey>.AreEqual(g, h);
        }
        public static bool operator !=(LicenseKey g,LicenseKey h) {
            try {
              return ((NotEqualCall)(Module1.Invoke.Invoke(14487)))(g,h);
            }
            catch {
                throw;
            }
        }
        internal static string FormatText(string g,string h) {
            try {
              return ((FormatTextCall)(Module1.Invoke.Invoke(14488)))(g,h);
            }
            catch {
                throw;
            }
        }
        internal static Exception CreateError(string g) {
            try {
              return ((CreateErrorCall)(Module1.Invoke.Invoke(14489)))(g);
            }
            catch {
                throw;
            }
        }
        internal static bool TextEquals(string g,string h,StringComparison j) {
            try {
              return ((TextEqualsCall)(Module1.Invoke.Invoke(14490)))(g,h,j);
            }
            catch {
                throw;
            }
        }
        internal static string NormalizeName(string g) {
            try {
              return ((NormalizeNameCall)(Module1.Invoke.Invoke(14491)))(g);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// Each delegate type mirrors one wrapper's parameters and return type; KeyTypeCall takes
        /// the instance as its only argument.
        /// </summary>
        private delegate LicenseType KeyTypeCall(LicenseKey p0);
        private delegate bool NotEqualCall(LicenseKey p0,LicenseKey p1);
        private delegate string FormatTextCall(string p0,string p1);
        private delegate Exception CreateErrorCall(string p0);
        private delegate bool TextEqualsCall(string p0,string p1,StringComparison p2);
        private delegate string NormalizeNameCall(string p0);
    }
}
