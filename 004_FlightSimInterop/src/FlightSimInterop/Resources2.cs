using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources2
  {
    private static ResourceManager _resourceManager;
    private static CultureInfo _resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources2()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Resources2._resourceCulture;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        Resources2._resourceCulture = value;
      }
    }
  }
}
