/*
 * Flag bits marking a value changed, tagged, or both (value 3).
 */
using System;

namespace Dispatch
{
    [Flags]
    public enum ChangeState
    {
        /// <summary>
        ///     No flags.
        /// </summary>
        DEFAULT = 0,

        CHANGED = 1,

        TAGGED = 2
    }
}
