/*
 * Holds one cached item as a key, an object value, an optional region and its EntryOptions, each
 * behind a plain get/set property that callers may change after construction.
 */
namespace App.Signaling
{
    internal class CacheEntry
    {
        /// <summary>
        /// The backing fields are hidden from the debugger so each value shows once, under its
        /// property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string key;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object value;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EntryOptions options;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string region;

        /// <summary>
        /// Leaves every member null until the setters or another constructor fill it.
        /// </summary>
        public CacheEntry()
        {
        }

        public CacheEntry(string key, object value, EntryOptions options) : this()
        {
            Key = key;
            Value = value;
            Options = options;
        }

        /// <summary>
        /// Chains to the three-argument constructor and then sets Region, so entries built any
        /// other way keep a null region.
        /// </summary>
        public CacheEntry(string key, object value, string region, EntryOptions options) : this(key, value, options)
        {
            Region = region;
        }

        public string Key
        {
            get
            {
                return key;
            }
            // No check is made here or in the other setters, so null or empty values are stored as
            // given.
            set
            {
                key = value;
            }
        }

        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public EntryOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }

        public string Region
        {
            get
            {
                return region;
            }
            set
            {
                region = value;
            }
        }

        /// <summary>
        /// For key "a" and value 5 this gives "a=5"; a null key or value prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}={1}", Key, Value);
        }
    }
}
