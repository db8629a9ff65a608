/*
 * Marks a parameter and carries no data; usages are dropped unless the Conditional symbol is
 * defined.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
  [Conditional("JETBRAINS_ANNOTATIONS")]
  [AttributeUsage(AttributeTargets.Parameter)]
  internal sealed class ParameterMarkerAttribute : Attribute
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ParameterMarkerAttribute()
    {
    }
  }
}
