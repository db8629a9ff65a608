using System;
namespace App.Diagnostics
{
    /// <summary>
    /// Bit flags that can be combined; None (0) selects no fields.
    /// </summary>
    [Flags]
    internal enum LoggingEventFields
    {
        /// <summary>
        /// Kept only so existing values still parse, since it still occupies bit 0x1.
        /// </summary>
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
        None = 0x0,
        /// <summary>
        /// Sets every bit up to 0xFFFFFFF, which covers all defined fields and any later ones up to
        /// that bit.
        /// </summary>
        All = 0xFFFFFFF,
        /// <summary>
        /// Combines 0x4, 0x8, 0x40, 0x100 and 0x200, giving 0x34C.
        /// </summary>
        Partial = Message | ThreadName | Exception | Domain | Properties
    }
}
