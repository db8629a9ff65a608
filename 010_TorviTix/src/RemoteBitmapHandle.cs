/*
 * Wraps an int handle in a value type whose equality and hashing depend only on that int, which
 * makes it usable as a dictionary key.
 */
using System;
using System.Collections.Concurrent;

namespace TorviTix
{
    public struct RemoteBitmapHandle : IEquatable<RemoteBitmapHandle>
    {
        public RemoteBitmapHandle(int handle)
        {
            Handle = handle;
        }

        public int Handle { get; }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            return obj is RemoteBitmapHandle other && Equals(other);
        }

        public bool Equals(RemoteBitmapHandle other)
        {
            return Handle == other.Handle;
        }

        public override int GetHashCode()
        {
            // Equal handles always give equal hashes, which matches Equals comparing Handle alone.
            return Handle;
        }

        public static bool operator ==(RemoteBitmapHandle left, RemoteBitmapHandle right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(RemoteBitmapHandle left, RemoteBitmapHandle right)
        {
            return !left.Equals(right);
        }
    }


}
