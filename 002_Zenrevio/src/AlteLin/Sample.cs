/*
 * Holds a fixed snapshot of a SampleSource's origin, direction, extent and weights, and sends its
 * equality and hashing work to delegates fetched from Module1.Invoke by an integer key.
 * Equals(object) goes through Equals3, AreEqual goes through Equals(Sample), and AreNotEqual uses
 * its own delegate rather than negating AreEqual.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    internal struct Sample : IEquatable<Sample>
    {
        public Sample(SampleSource source)
        {
            // The four values are read from source once and the readonly fields keep them fixed,
            // but weights holds an array reference, so that array's elements can still change
            // through anyone else who holds it.
            this.origin = source.Origin;
            this.direction = source.Direction;
            this.extent = source.Extent;
            this.weights = source.Weights;
        }

        public readonly Point2 Origin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.origin;
            }
        }

        public readonly Point2 Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.direction;
            }
        }

        public readonly LineStyle Extent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.extent;
            }
        }

        public readonly float[] Weights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.weights;
            }
        }

        public bool Equals3(object obj)
        {
            try
            {
                // The fetched object is cast to the delegate type matching this member and called
                // with this passed by ref, so the handler works on this struct rather than a copy;
                // the catch rethrows the exception unchanged.
                return ((ObjectEqualsHandler)(object)Module1.Invoke.Invoke(6005)).Invoke(ref this, obj);
            }
            catch
            {
                throw;
            }
        }

        public override bool Equals(object obj)
        {
            return this.Equals3(obj);
        }

        public bool Equals(Sample other)
        {
            try
            {
                return ((EqualsHandler)(object)Module1.Invoke.Invoke(6006)).Invoke(ref this, other);
            }
            catch
            {
                throw;
            }
        }

        public override int GetHashCode()
        {
            try
            {
                return ((HashHandler)(object)Module1.Invoke.Invoke(6007)).Invoke(ref this);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AreEqual(Sample left, Sample right)
        {
            return left.Equals(right);
        }

        public static bool AreNotEqual(Sample left, Sample right)
        {
            try
            {
                // Both samples are taken by value, and the answer comes from a separately keyed
                // delegate, not from Equals.
                return ((EqualityHandler)(object)Module1.Invoke.Invoke(6008)).Invoke(left, right);
            }
            catch
            {
                throw;
            }
        }

        private readonly Point2 origin;

        private readonly Point2 direction;

        private readonly LineStyle extent;

        private readonly float[] weights;

        /// <summary>
        /// Each delegate type matches one member's signature, so the looked-up handler can be cast
        /// and invoked.
        /// </summary>
        private delegate bool ObjectEqualsHandler(ref Sample self, object obj);

        private delegate bool EqualsHandler(ref Sample self, Sample other);

        private delegate int HashHandler(ref Sample self);

        private delegate bool EqualityHandler(Sample left, Sample right);
    }
}
