/*
 * Wraps a string as a key whose hash is computed once, provides a list that starts with one node,
 * and defines a root node whose scope is its parent. Equality and parent assignment are passed to
 * handlers fetched by number from Module1.Invoke.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
	internal sealed class InternedKey
	{
		readonly string key;

		readonly int hashCode;

		internal InternedKey(string b)
		{
			key = string.Intern(b);
			// The hash is computed once here. Equal strings give the same hash, so hashing the
			// argument matches hashing the interned copy.
			hashCode = b.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return hashCode;
		}

		public override bool Equals(object b)
		{
			try
			{
				// The handler is fetched by number and cast, so the equality rules live in that
				// handler.
				return ((EqualsHandler)Module1.Invoke.Invoke(7232))(this, b);
			}
			catch (Exception)
			{
				throw;
			}
		}

		private delegate bool EqualsHandler(InternedKey key, object other);
	}

	internal sealed class NodeList : ArrayList
	{
		internal NodeList(Node b)
		{
			Add(b);
		}
	}

	internal class RootNode : Node
	{
		public RootNode(LogContext2 p) : base("root")
		{
			// This goes through the overridden setter, so the handler runs during construction.
			Parent = p;
		}

		public override LogContext2 Scope
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Parent;
			}
		}

		public override LogContext2 Parent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Parent;
			}
			set
			{
				try
				{
					((ParentChangedHandler)Module1.Invoke.Invoke(7233))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate void ParentChangedHandler(RootNode node, LogContext2 parent);
	}
}
