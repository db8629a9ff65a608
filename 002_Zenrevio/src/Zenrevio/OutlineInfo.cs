/*
 * Allocates an OpCode array of the given length, with every slot starting as default(OpCode).
 */
using System;
using System.Reflection.Emit;
using FSUIPC;

namespace ZenreVio
{
    internal sealed class OutlineInfo
    {

        internal static OpCode[] DisableDisk(Int32 parentVersion)
        {
            return new OpCode[parentVersion];
        }
    }
}
