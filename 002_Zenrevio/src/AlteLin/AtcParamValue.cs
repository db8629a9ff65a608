using System.Runtime.InteropServices;

namespace AlteLin
{
    /// <summary>
    /// The value half of an ATC parameter pair (SettingPair.Secondary); nothing reads its fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParamValue
    {
    }
}
