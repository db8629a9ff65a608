/*
 * A "root"-named node whose Context and ActiveContext both read the base context, while setting
 * Context runs a handler looked up at run time.
 */
using System.Runtime.CompilerServices;

class RootNode : _soo0OkeubGBjWMZGt2dHEIgtGuA
{
	public RootNode(_BohrbmLR7opFAOBjPVw6ndeAtFB xElement) : base("root")
	{
		// This assignment uses the overriding setter, so the handler already runs during
		// construction.
		this.Context = xElement;
	}

	public override _BohrbmLR7opFAOBjPVw6ndeAtFB ActiveContext
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return base.Context;
		}
	}

	delegate void ContextSetter(RootNode instance, _BohrbmLR7opFAOBjPVw6ndeAtFB value);

	public override _BohrbmLR7opFAOBjPVw6ndeAtFB Context
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return base.Context;
		}
		set
		{
			try
			{
				((ContextSetter)Module1.Invoke.Invoke(7561))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}
}
