/*
 * An immutable value that pairs a name, a byte payload and a weight, with equality and hashing
 * handed to delegates fetched from Module1.Invoke.Invoke by integer key. Each Equals, GetHashCode
 * and != call looks up its delegate, casts it to the matching private delegate type and calls it
 * with this record, while == is defined through the typed Equals.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.ServiceModel;
using System.Timers;
using System.Web.UI;
using System.Windows.Forms;
using Conditional = System.Diagnostics.ConditionalAttribute;
using Console = System.Console;
using File = global::System.IO.File;
using IndexOutOfRangeException = global::System.IndexOutOfRangeException;

namespace Dispatch
{
    internal struct AssetRecord : IEquatable<AssetRecord>
    {
        private readonly string _name;

        /// <summary>
        /// The array reference is stored as given, so writes made through Payload show up in every
        /// copy of this record that shares it.
        /// </summary>
        private readonly byte[] _payload;

        private readonly float _weight;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _name;
            }
        }

        public byte[] Payload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _payload;
            }
        }

        public float Weight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _weight;
            }
        }

        /// <summary>
        /// Weight is 0 when omitted; name and payload are stored without checks, so either may be
        /// null.
        /// </summary>
        public AssetRecord(string name, byte[] payload, float weight = 0f)
        {
            _name = name;
            _payload = payload;
            _weight = weight;
        }

        public override bool Equals(object obj)
        {
            try
            {
                // The lookup result is cast to ObjectEqualsHandler, so a result of another
                // delegate type raises InvalidCastException here, and ref this hands the handler
                // this instance rather than a copy; the bare rethrow passes any failure on
                // unchanged.
                return ((ObjectEqualsHandler)Module1.Invoke.Invoke(3863)).Invoke(ref this, obj);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool ObjectEqualsHandler(ref AssetRecord p0, object p1);

        public bool Equals(AssetRecord other)
        {
            try
            {
                return ((EqualsHandler)Module1.Invoke.Invoke(3864)).Invoke(ref this, other);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool EqualsHandler(ref AssetRecord p0, AssetRecord other);

        public override int GetHashCode()
        {
            try
            {
                return ((HashCodeHandler)Module1.Invoke.Invoke(3865)).Invoke(ref this);
            }
            catch
            {
                throw;
            }
        }

        private delegate int HashCodeHandler(ref AssetRecord p0);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AssetRecord left, AssetRecord right)
        {
            // This binds to Equals(AssetRecord), so == takes the same handler route as the typed
            // Equals.
            return left.Equals(right);
        }

        public static bool operator !=(AssetRecord left, AssetRecord right)
        {
            try
            {
                // Unlike ==, this operator is not built from Equals but uses its own looked-up
                // handler.
                return ((EqualityHandler)Module1.Invoke.Invoke(3866)).Invoke(left, right);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool EqualityHandler(AssetRecord p0, AssetRecord p1);
    }
}
