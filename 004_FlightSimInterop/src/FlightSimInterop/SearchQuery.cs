/*
 * Represents a text query that selects log entries. The constructor parses non-empty text into a
 * tree held in rootNode and records whether matching ignores case. Most members work the same way:
 * they pass a numeric key to Module1.Invoke, cast the result to one of the private delegate types
 * below and call it, passing this instance where the handler needs query state. Matching a single
 * string or entry goes straight to rootNode.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Web;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Dynamic;
using System.Net.NetworkInformation;

namespace FlightSimInterop
{
    internal class SearchQuery
    {
        internal QueryNode rootNode;
        #region Constructors
        private bool caseInsensitive;
        /// <summary>
        /// The one-argument form makes matching case-insensitive by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchQuery(string queryText) : 
                this(queryText, true)
        {
        }
        public SearchQuery(string queryText, bool ignoreCase)
        {
            // For null or empty text, parsing is skipped and rootNode stays null.
            if (!string.IsNullOrEmpty(queryText))
            {
                rootNode = Parse(queryText);
            }
            
            // Parse is static and receives only the text, so the case flag plays no part in
            // building the tree and is stored after it.
            IgnoreCase = ignoreCase;
        }
        #endregion Constructors

        #region Properties

        public string QueryText
        {
            get{
                try{
                    // The catch block rethrows the same exception with its stack intact, so
                    // callers see the handler's failure unchanged.
                    return ((GetTextHandler)Module1.Invoke(111))(this);
                } catch {throw;}
            }
            set{
                try{
                    ((SetTextHandler)Module1.Invoke(112))(this, value);
                } catch {throw;}
            }
        }

        public bool IgnoreCase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return caseInsensitive; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { caseInsensitive = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// These are regex lookaround fragments that classify a position by counting single quotes.
        /// The lookaheads are anchored at the end: InQuote requires an odd number of quotes after
        /// the position and Outside requires an even number. In "a 'b c' d", the text after "c"
        /// holds one quote, so it is inside; the text after "d" holds none, so it is outside.
        /// </summary>
        private static class QuotePatterns
        {
            public static readonly string InQuoteLookbehind = "(?<=(?:[^']*'[^']*')*'[^']*)";
            public static readonly string InQuoteLookahead = "(?=[^']*'(?:[^']*'[^']*')*[^']*$)";
            public static readonly string OutsideQuoteLookbehind = "(?<=(?:[^']*'[^']*')*[^']*)";
            public static readonly string OutsideQuoteLookahead = "(?=(?:[^']*'[^']*')*[^']*$)";
        }

        private static string Normalize(string text)
        {
            try{
                return ((NormalizeHandler)Module1.Invoke(113))(text);
            } catch {throw;}
        }

        private enum ParseState
        {
            Start,
            OpenParen,
            CriterionDone,
            ConjunctionPending,
            Whitespace
        }

        private static QueryNode Parse(string text)
        {
            try{
                return ((ParseHandler)Module1.Invoke(114))(text);
            } catch {throw;}
        }

        public override string ToString()
        {
            try{
                return ((DescribeHandler)Module1.Invoke(115))(this);
            } catch {throw;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsMatch(string text)
        {

            // Matching is delegated entirely to the parsed tree's root.
            return rootNode._NhDSD4rc8EmxU60ShYxdbpriKfu(text);
        }

        /// <summary>
        /// Calls are compiled away unless the SelectorTrace symbol is defined, and their arguments
        /// are then not evaluated.
        /// </summary>
        [Conditional("SelectorTrace")]
        private void Trace(string format, params object[] args)
        {
            try{
                ((TraceHandler)Module1.Invoke(116))(this, format, args);
            } catch {throw;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICollection<string> SplitTerms(string text)
        {
            // Returns the read-only list as an ICollection, with quotes removed.
            return SplitTerms(text, false);
        }

        public ReadOnlyCollection<string> SplitTerms(string text, bool keepQuotes)
        {
            try{
                return ((SplitHandler)Module1.Invoke(117))(this, text, keepQuotes);
            } catch {throw;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsMatch(LogLevel2 entry) 
        {

            return rootNode._NhDSD4rc8EmxU60ShYxdbpriKfu(entry);
        }

        public ICollection<LogLevel2> FindMatches(LogCore log)
        {
            try{
                return ((SelectHandler)Module1.Invoke(118))(this, log);
            } catch {throw;}
        }

        /// <summary>
        /// This overload also passes a source string to its handler.
        /// </summary>
        public ICollection<LogLevel2> FindMatches(LogCore log, string source)
        {
            try{
                return ((SelectInHandler)Module1.Invoke(119))(this, log, source);
            } catch {throw;}
        }

        #endregion Methods
        #region Nested Types


        /// <summary>
        /// Each signature fixes what a handler fetched from Module1 must accept and return.
        /// Handlers that need query state take the query as their first argument.
        /// </summary>
        private delegate void SetTextHandler(SearchQuery query, string text);

        private delegate string NormalizeHandler(string text);

        private delegate QueryNode ParseHandler(string text);

        private delegate string DescribeHandler(SearchQuery query);

        private delegate void TraceHandler(SearchQuery query, string format, params object[] args);

        private delegate ReadOnlyCollection<string> SplitHandler(SearchQuery query, string text, bool keepQuotes);

        private delegate ICollection<LogLevel2> SelectHandler(SearchQuery query, LogCore log);

        private delegate ICollection<LogLevel2> SelectInHandler(SearchQuery query, LogCore log, string source);

        private delegate string GetTextHandler(SearchQuery query);
        #endregion Nested Types
    }
}
