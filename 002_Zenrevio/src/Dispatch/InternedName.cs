/*
 * Holds an interned string with its hash computed once, and gets equality from a handler fetched
 * through Module1.Invoke. NodeList is an ArrayList that starts with one node, and RootNode is a
 * node named "root".
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch;

internal sealed class InternedName
{
	private readonly string _value;

	private readonly int _hashCode;

	internal InternedName(string value)
	{
		_value = string.Intern(value);
		// The hash is taken once from the input string. It matches the interned copy, since both
		// have the same content.
		_hashCode = value.GetHashCode();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int GetHashCode()
	{
		return _hashCode;
	}

	public override bool Equals(object other)
	{
		try
		{
			// The comparison runs in a delegate fetched by index, and any exception is rethrown
			// unchanged.
			return ((EqualsHandler)(object)Module1.Invoke.Invoke(7520)).Invoke(this, other);
		}
		catch
		{
			throw;
		}
	}

	private delegate bool EqualsHandler(InternedName self, object other);
}
internal sealed class NodeList : System.Collections.ArrayList
{
	internal NodeList(Node node)
	{
		Add(node);
	}
}
internal class RootNode : Node
{
	private static readonly Type _type = typeof(RootNode);

	public override NodeOwner Root
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Root and Parent both return the base class's parent.
			return base.Parent;
		}
	}

	public override NodeOwner Parent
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
				((ParentSetter)(object)Module1.Invoke.Invoke(7521)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	public RootNode(NodeOwner parent)
		: base("root")
	{
		// This assignment goes through the overridden setter, so it runs the fetched handler.
		Parent = parent;
	}

	private delegate void ParentSetter(RootNode self, NodeOwner parent);
}
