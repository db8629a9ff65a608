/*
 * Reads JIT-related flags from an assembly's DebuggableAttribute. IsJitOptimizerDisabled and
 * IsJitTrackingEnabled first fetch the attribute through the delegate numbered 2664. They then
 * hand it, with a property name, to the reader numbered 2665, which returns a nullable bool.
 * IsTrue turns such a nullable result into a plain bool through delegate 2663.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal static class JitDebugExtensions
	{
		private delegate bool NullableBoolHandler(bool? p0);

		private delegate System.Diagnostics.DebuggableAttribute AssemblyDebugAttributeGetter(System.Reflection.Assembly p0);

		private delegate bool? DebugFlagReader(System.Diagnostics.DebuggableAttribute p0, string p1);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool? IsJitOptimizerDisabled(this System.Reflection.Assembly assembly)
		{
			return GetJitOptimizerDisabled(GetDebuggableAttribute(assembly));
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool? IsJitTrackingEnabled(this System.Reflection.Assembly assembly)
		{
			return GetJitTrackingEnabled(GetDebuggableAttribute(assembly));
		}

		internal static bool IsTrue(this bool? value)
		{
			try
			{
				return ((NullableBoolHandler)Module1.Invoke(2663))(value);
			}
			catch
			{
				throw;
			}
		}

		private static System.Diagnostics.DebuggableAttribute GetDebuggableAttribute(System.Reflection.Assembly assembly)
		{
			try
			{
				return ((AssemblyDebugAttributeGetter)Module1.Invoke(2664))(assembly);
			}
			catch
			{
				throw;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static bool? GetJitOptimizerDisabled(this System.Diagnostics.DebuggableAttribute attribute)
		{
			// These strings must spell DebuggableAttribute's public property names
			// IsJITOptimizerDisabled and IsJITTrackingEnabled exactly; the compiler cannot check
			// them.
			return ReadDebugFlag(attribute, "IsJITOptimizerDisabled");
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static bool? GetJitTrackingEnabled(this System.Diagnostics.DebuggableAttribute attribute)
		{
			return ReadDebugFlag(attribute, "IsJITTrackingEnabled");
		}

		private static bool? ReadDebugFlag(System.Diagnostics.DebuggableAttribute attribute, string propertyName)
		{
			try
			{
				return ((DebugFlagReader)Module1.Invoke(2665))(attribute, propertyName);
			}
			catch
			{
				throw;
			}
		}
	}
}
