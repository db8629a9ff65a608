/*
 * Declares a COM interface that is reached through IUnknown and used to set or read a whole
 * ParameterBlock in one call. The method order matters, because it fixes the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace App.Naming
{
    [ComImport, SuppressUnmanagedCodeSecurity, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d616f352-d622-11ce-aac5-0020af0b99a3")]
    internal interface IEffectParameters
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int rather than throwing, so callers must check it
        /// for failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetAllParameters([In] ref ParameterBlock param);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetAllParameters(out ParameterBlock param);
    }
}
