/*
 * An attribute holding a required array of names, allowed on types, members, parameters and return
 * values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	[CLSCompliant(false)]
	internal sealed class TraceLabelAttribute : Attribute
	{
		private readonly string[] transformNames;

		public IList<string> TransformNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return transformNames;
			}
		}

		/// <summary>
		/// Null is rejected. The array is stored by reference, not copied, and TransformNames
		/// exposes it as an IList whose indexer can overwrite entries, while Add throws
		/// NotSupportedException.
		/// </summary>
		public TraceLabelAttribute(string[] transformNames)
		{
			if (transformNames == null)
			{
				throw new ArgumentNullException("transformNames");
			}
			this.transformNames = transformNames;
		}
	}
}
