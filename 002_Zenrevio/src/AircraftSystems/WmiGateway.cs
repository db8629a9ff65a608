/*
 * Wraps WMI access and text handling as single-purpose static helpers, plus one instance method
 * that hands the gateway itself to its body. Each helper fetches a delegate from
 * Module1.Invoke.Invoke by number, casts it to a private delegate type of matching signature,
 * calls it, and rethrows any exception unchanged. The WMI helpers chain by type: a query string
 * gives a ManagementObjectSearcher, which gives a ManagementObjectCollection, then an enumerator,
 * then a ManagementBaseObject. From there the chain yields its properties, one named PropertyData,
 * its value and finally text, while DisposeResource releases the disposable pieces.
 */
using System;
using System.Management;

namespace AircraftSystems
{
    internal class WmiGateway
    {
        internal string GetInstanceText()
        {
            try
            {
                // This is the only member that takes the gateway instance; the class has no
                // fields, so the static helpers share no state.
                return ((InstanceTextGetter)Module1.Invoke.Invoke(14482))(this);
            }
            catch
            {
                throw;
            }
        }

        private static string CombineText(string x, string y)
        {
            try
            {
                // Each number must stay paired with the delegate type in its cast; if the fetched
                // object is another delegate type, the cast throws InvalidCastException before any
                // body runs.
                return ((CombineStrings)Module1.Invoke.Invoke(14483))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static string NormalizeText(string x)
        {
            try
            {
                return ((TransformText)Module1.Invoke.Invoke(14484))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static bool TextMatches(string x)
        {
            try
            {
                // x is forwarded as given, including null, so any null handling lives in the
                // fetched predicate.
                return ((TextPredicate)Module1.Invoke.Invoke(14485))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string TransformTextValue(string x)
        {
            try
            {
                return ((TextTransform)Module1.Invoke.Invoke(14486))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static bool TextsEqual(string x, string y)
        {
            try
            {
                return ((TextEqualityCheck)Module1.Invoke.Invoke(14487))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static int ParseTextLength(string x)
        {
            try
            {
                // The fetched body decides how text maps to the int result, including for text
                // that is not numeric.
                return ((TextToInt)Module1.Invoke.Invoke(14488))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string CanonicalizeText(string x)
        {
            try
            {
                return ((TextCanonicalizer)Module1.Invoke.Invoke(14489))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static bool TextsOrdered(string x, string y)
        {
            try
            {
                // TextsEqual and TextsOrdered share the two-strings-to-bool shape but use separate
                // delegate types and numbers, so neither cast can stand in for the other.
                return ((TextMatchCheck)Module1.Invoke.Invoke(14490))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static string JoinFourParts(string x, string y, string z, string aa)
        {
            try
            {
                // Argument order is preserved: x, y, z and aa reach the body as its first to
                // fourth parameters.
                return ((FourPartJoiner)Module1.Invoke.Invoke(14491))(x, y, z, aa);
            }
            catch
            {
                throw;
            }
        }

        internal static string JoinTextPair(string x, string y)
        {
            try
            {
                return ((TextPairJoiner)Module1.Invoke.Invoke(14492))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static string JoinTextTriple(string x, string y, string z)
        {
            try
            {
                return ((TextTripleJoiner)Module1.Invoke.Invoke(14493))(x, y, z);
            }
            catch
            {
                throw;
            }
        }

        internal static string FormatTextTriple(string x, string y, string z)
        {
            try
            {
                // This has the same three-string signature as JoinTextTriple but is bound to a
                // separate delegate type and number, so the two cannot be swapped.
                return ((TextTripleFormatter)Module1.Invoke.Invoke(14494))(x, y, z);
            }
            catch
            {
                throw;
            }
        }

        internal static ManagementObjectSearcher CreateWmiSearcher(string x)
        {
            try
            {
                // The query string goes straight to the fetched factory; the returned searcher is
                // IDisposable and can be released through DisposeResource.
                return ((WmiSearcherFactory)Module1.Invoke.Invoke(14495))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static ManagementObjectCollection ExecuteWmiQuery(ManagementObjectSearcher x)
        {
            try
            {
                // The returned collection is IDisposable too, and it is walked by passing it to
                // GetResultEnumerator.
                return ((SearcherQueryExecutor)Module1.Invoke.Invoke(14496))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static ManagementObjectCollection.ManagementObjectEnumerator GetResultEnumerator(ManagementObjectCollection x)
        {
            try
            {
                return ((CollectionEnumeratorGetter)Module1.Invoke.Invoke(14497))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static ManagementBaseObject GetCurrentObject(ManagementObjectCollection.ManagementObjectEnumerator x)
        {
            try
            {
                // On a ManagementObjectEnumerator, Current is defined only after MoveNext has
                // returned true, so MoveToNextResult has to succeed before this is read.
                return ((EnumeratorCurrentGetter)Module1.Invoke.Invoke(14498))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static PropertyDataCollection GetObjectProperties(ManagementBaseObject x)
        {
            try
            {
                return ((PropertyCollectionGetter)Module1.Invoke.Invoke(14499))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static PropertyData GetPropertyByName(PropertyDataCollection x, string y)
        {
            try
            {
                // The fetched body matches the name against the collection; the value of the
                // returned PropertyData is read with GetPropertyValue.
                return ((PropertyLookup)Module1.Invoke.Invoke(14500))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static object GetPropertyValue(PropertyData x)
        {
            try
            {
                // A WMI property value can be null when unset, which is why ConvertValueToText
                // takes a plain object.
                return ((PropertyValueGetter)Module1.Invoke.Invoke(14501))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string ConvertValueToText(object x)
        {
            try
            {
                return ((ObjectToText)Module1.Invoke.Invoke(14502))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static bool MoveToNextResult(ManagementObjectCollection.ManagementObjectEnumerator x)
        {
            try
            {
                // A false result marks the end of the results, after which GetCurrentObject has no
                // current object to return.
                return ((EnumeratorMoveNext)Module1.Invoke.Invoke(14503))(x);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This takes IDisposable, so one helper serves the searcher, the collection and the
        /// enumerator alike.
        /// </summary>
        internal static void DisposeResource(IDisposable x)
        {
            try
            {
                ((DisposableReleaser)Module1.Invoke.Invoke(14504))(x);
            }
            catch
            {
                throw;
            }
        }

        private delegate string InstanceTextGetter(WmiGateway p0);

        private delegate string CombineStrings(string p0, string p1);

        private delegate string TransformText(string p0);

        private delegate bool TextPredicate(string p0);

        private delegate string TextTransform(string p0);

        private delegate bool TextEqualityCheck(string p0, string p1);

        private delegate int TextToInt(string p0);

        private delegate string TextCanonicalizer(string p0);

        private delegate bool TextMatchCheck(string p0, string p1);

        private delegate string FourPartJoiner(string p0, string p1, string p2, string p3);

        private delegate string TextPairJoiner(string p0, string p1);

        private delegate string TextTripleJoiner(string p0, string p1, string p2);

        private delegate string TextTripleFormatter(string p0, string p1, string p2);

        private delegate ManagementObjectSearcher WmiSearcherFactory(string p0);

        private delegate ManagementObjectCollection SearcherQueryExecutor(ManagementObjectSearcher p0);

        private delegate ManagementObjectCollection.ManagementObjectEnumerator CollectionEnumeratorGetter(ManagementObjectCollection p0);

        private delegate ManagementBaseObject EnumeratorCurrentGetter(ManagementObjectCollection.ManagementObjectEnumerator p0);

        private delegate PropertyDataCollection PropertyCollectionGetter(ManagementBaseObject p0);

        private delegate PropertyData PropertyLookup(PropertyDataCollection p0, string p1);

        private delegate object PropertyValueGetter(PropertyData p0);

        private delegate string ObjectToText(object p0);

        private delegate bool EnumeratorMoveNext(ManagementObjectCollection.ManagementObjectEnumerator p0);

        private delegate void DisposableReleaser(IDisposable p0);
    }
}
