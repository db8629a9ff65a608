/*
 * Bit flags choosing which fields a log entry carries; All sets the low 28 bits.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum LogFields
    {
        [Obsolete("Replaced by composite Properties")]
        Mdc = 0x1,
        Ndc = 0x2,
        Message = 0x4,
        ThreadName = 0x8,
        LocationInfo = 0x10,
        UserName = 0x20,
        Domain = 0x40,
        Identity = 0x80,
        Exception = 0x100,
        Properties = 0x200,
        None = 0,
        All = 0xFFFFFFF,
        /// <summary>
        /// 844 = 0x34C = Properties | Exception | Domain | ThreadName | Message.
        /// </summary>
        Partial = 844
    }
}
