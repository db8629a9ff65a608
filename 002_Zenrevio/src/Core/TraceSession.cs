/*
 * Creates trace sessions, each with a uint id, and registers every constructed instance in a
 * static dictionary keyed by that id. The public constructor takes its id from
 * RandomProvider.RandomSource.Next(). It passes that id to the private constructor, which stores
 * the session in the dictionary under a lock on that same dictionary.
 */
using System;
using System.Collections.Generic;
namespace Core
{
    public class TraceSession
    {
        private uint _id;
        public uint Id { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _id; } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set { _id = value; } }

        static readonly System.Collections.Generic.Dictionary<uint, TraceSession> _sessions = new System.Collections.Generic.Dictionary<uint, TraceSession>();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TraceSession() : this((uint)RandomProvider.RandomSource.Next()) { }

        readonly System.Collections.Generic.List<string> _lines = new System.Collections.Generic.List<string>();
        readonly System.Collections.Generic.Dictionary<string, object> _properties = new System.Collections.Generic.Dictionary<string, object>();
        /// <summary>
        /// Set from the local clock when the instance is built.
        /// </summary>
        System.DateTime _createdAt = System.DateTime.Now;

        private TraceSession(uint id)
        {
            Id = id;
            // Uses indexer assignment rather than Add, so a repeated id silently replaces the
            // earlier session instead of throwing.
            lock (_sessions) _sessions[Id] = this;
        }
    }
}
