/*
 * Tree node named "root" whose CurrentContext always returns the Context stored in the base class,
 * so for the root its current context is its own.
 */
namespace FlightSimBridge
{
	internal class RootNode : TreeNode2
	{
		private delegate void ContextSetHandler(RootNode node, NodeContext context);

		public RootNode(NodeContext context)
			: base("root")
		{
			// Goes through the overridden setter, so the handler below already runs during
			// construction.
			Context = context;
		}

		public override NodeContext CurrentContext
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return base.Context;
			}
		}

		public override NodeContext Context
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return base.Context;
			}
			set
			{
				// Storing the value is left to a handler obtained through Module1.Invoke; its
				// exceptions pass through unchanged.
				try
				{
					((ContextSetHandler)Module1.Invoke.Invoke(7539))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
