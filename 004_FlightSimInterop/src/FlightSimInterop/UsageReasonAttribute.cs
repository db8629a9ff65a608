/*
 * Attaches a reason string to a constructor, method, property or delegate, at most once per target
 * because AllowMultiple is left false; usages are compiled in only when the Conditional symbol is
 * defined.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property |
                  AttributeTargets.Delegate)]
  [Conditional("JETBRAINS_ANNOTATIONS")]
  internal sealed class UsageReasonAttribute : Attribute
  {
    private readonly string _reason;

    public UsageReasonAttribute([NotNullMarker] string reason) => _reason = reason;

    [NotNullMarker]
    public string Reason
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _reason;
      }
    }
  }
}
