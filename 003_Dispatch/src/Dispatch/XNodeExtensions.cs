using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Dispatch
{
	/// <summary>
	/// Lets an XNode be passed wherever an IXPathNavigable is required.
	/// </summary>
	internal static class XNodeExtensions
	{
		private class XNodeNavigable : IXPathNavigable
		{
			private XNode node;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public XPathNavigator CreateNavigator()
			{
				return node.CreateNavigator();
			}

			/// <summary>
			/// A null node is not rejected here. The failure only shows up later, when
			/// CreateNavigator is called.
			/// </summary>
			public XNodeNavigable(XNode node)
			{
				this.node = node;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IXPathNavigable ToXPathNavigable(this XNode node)
		{
			return new XNodeNavigable(node);
		}
	}
}
