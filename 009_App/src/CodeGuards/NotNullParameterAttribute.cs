/*
 * Marks parameters that the Guard methods require to be non-null; it holds no data, may appear
 * once per parameter and is not inherited.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace CodeGuards
{
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	internal sealed class NotNullParameterAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotNullParameterAttribute()
		{
		}
	}
}
