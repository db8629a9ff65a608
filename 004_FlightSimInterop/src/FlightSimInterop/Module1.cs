/*
 * Holds a name key with an interned string and a cached hash, a list seeded with one scope, and a
 * root scope named "root". Key equality and the root's scope setter both run through delegates
 * fetched from Module1.Invoke by number.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using SharpDX.DirectInput;

namespace FlightSimInterop
{
	internal sealed class NameKey
	{
		private delegate bool EqualsHandler(NameKey p0, object p1);

		private readonly string _name;

		private readonly int _hashCode;

		internal NameKey(string b)
		{
			_name = string.Intern(b);
			// The hash is computed once here, so GetHashCode just returns it.
			_hashCode = b.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return _hashCode;
		}

		public override bool Equals(object b)
		{
			try
			{
				// The cast to EqualsHandler throws InvalidCastException if Invoke returns another
				// delegate type, and the catch rethrows it unchanged.
				return ((EqualsHandler)Module1.Invoke(1484))(this, b);
			}
			catch
			{
				throw;
			}
		}
	}

	internal sealed class QueryResultList : ArrayList
	{
		internal QueryResultList(NamedScope b)
		{
			Add(b);
		}
	}

	internal class RootScope : NamedScope
	{
		private static readonly Type ScopeType = typeof(RootScope);

		public RootScope(ScopeContext p)
			: base("root")
		{
			// Assigning Scope here runs the overridden setter below rather than writing a base
			// field directly.
			Scope = p;
		}

		private delegate void SetterHandler(RootScope p0, ScopeContext p1);

		public override ScopeContext ResolvedScope
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Scope;
			}
		}

		public override ScopeContext Scope
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Scope;
			}
			set
			{
				try
				{
					((SetterHandler)Module1.Invoke(1485))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
