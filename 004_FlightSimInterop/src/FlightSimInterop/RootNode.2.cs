/*
 * Builds a node named "root" bound to a scope: the constructor routes the scope through the Scope
 * setter, which passes it to a delegate fetched by number, while both getters return the base
 * Scope.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class RootNode : NamedNode
{
	private delegate void ParentSetHandler(RootNode node, Scope scope);

	private static readonly Type declaringType = typeof(RootNode);

	public override Scope CurrentScope
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return base.Scope;
		}
	}

	public override Scope Scope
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
				((ParentSetHandler)Module1.Invoke(1485)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	public RootNode(Scope scope)
		: base("root")
	{
		Scope = scope;
	}
}
