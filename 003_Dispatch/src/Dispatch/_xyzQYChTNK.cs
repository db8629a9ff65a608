using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Dispatch
{
	/// <summary>
	/// AllowMultiple is not set, so each target can carry this attribute at most once.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	[CLSCompliant(false)]
	internal sealed class TraceLabelAttribute : Attribute
	{
		private readonly string[] transformNames;

		/// <summary>
		/// Exposes the constructor's array itself rather than a copy. Through IList it is
		/// fixed-size: Add and Remove throw NotSupportedException, but elements can still be
		/// replaced.
		/// </summary>
		public IList<string> TransformNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return transformNames;
			}
		}

		public TraceLabelAttribute(string[] transformNames)
		{
			// Null is rejected so that TransformNames never returns null.
			if (transformNames == null)
			{
				throw new ArgumentNullException("transformNames");
			}
			this.transformNames = transformNames;
		}
	}
}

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
