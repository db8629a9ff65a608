using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    [System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class JsonArray : System.Collections.Generic.List<object>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsonArray()
        {
        }

        public JsonArray(int capacity)
            : base(capacity)
        {
        }

        public override string ToString()
        {
            string str = "[";
            for (int index = 0; index < this.Count; ++index)
            {
                object obj = this[index];
                if (index > 0)
                    str += ", ";
                switch (obj)
                {
                    case null:
                        break;
                    case bool _:
                        str += obj.ToString().ToLower();
                        break;
                    case string _:
                        str = str + "\"" + obj + "\"";
                        break;
                    default:
                        str += obj.ToString();
                        break;
                }
            }
            return str + "]";
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
    internal partial class JsonObject : System.Collections.IEnumerable, System.Collections.Generic.IDictionary<string, object>, System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _members;

        public JsonObject()
        {
            this._members = new System.Collections.Generic.Dictionary<string, object>();
        }

        public JsonObject(System.Collections.Generic.IEqualityComparer<string> comparer)
        {
            this._members = new System.Collections.Generic.Dictionary<string, object>(comparer);
        }

        public object this[int index]
        {
            get
            {
                return JsonObject.GetValueByIndex((System.Collections.Generic.IDictionary<string, object>)this._members, index);
            }
        }

        public void Add(string key, object value)
        {
            this._members.Add(key, value);
        }

        public bool ContainsKey(string key)
        {
            return this._members.ContainsKey(key);
        }

        public System.Collections.Generic.ICollection<string> Keys
        {
            get
            {
                return (System.Collections.Generic.ICollection<string>)this._members.Keys;
            }
        }

        public bool Remove(string key)
        {
            return this._members.Remove(key);
        }

        public bool TryGetValue(string key, out object value)
        {
            return this._members.TryGetValue(key, out value);
        }

        public System.Collections.Generic.ICollection<object> Values
        {
            get
            {
                return (System.Collections.Generic.ICollection<object>)this._members.Values;
            }
        }

        public object this[string key]
        {
            get
            {
                return this._members[key];
            }
            set
            {
                this._members[key] = value;
            }
        }

        public void Add(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            this._members.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this._members.Clear();
        }

        public bool Contains(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            return ((System.Collections.Generic.IDictionary<string, object>)this._members).Contains(item);
        }

        public void CopyTo(System.Collections.Generic.KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>)this._members).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this._members.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return ((System.Collections.Generic.IDictionary<string, object>)this._members).IsReadOnly;
            }
        }

        public bool Remove(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            return ((System.Collections.Generic.IDictionary<string, object>)this._members).Remove(item);
        }

        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>)this._members).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)this._members).GetEnumerator();
        }

        /// <summary>The value of the index-th member, in the order the members are enumerated.</summary>
        internal static object GetValueByIndex(System.Collections.Generic.IDictionary<string, object> members, int index)
        {
            return System.Linq.Enumerable.ElementAt(members, index).Value;
        }
	}
}
