/*
 * Carries one name string on a property, field or parameter, possibly several times on the same
 * target; usages are compiled in only when the symbol in its Conditional attribute is defined.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
    AllowMultiple = true)]
  [Conditional("JETBRAINS_ANNOTATIONS")]
  internal sealed class BindingNameAttribute : Attribute
  {
    private readonly string _name;

    public BindingNameAttribute([NotNullMarker] string name)
    {
      // The name is stored as given, with no null check.
      _name = name;
    }

    [NotNullMarker]
    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _name;
      }
    }
  }
}
