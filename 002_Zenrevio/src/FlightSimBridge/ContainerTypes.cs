using System;

namespace FlightSimBridge
{

    /// <summary>
    /// All is 3 (1 | 2), so HasFlag(All) needs both Objects and Arrays set.
    /// </summary>
    [Flags]
    public enum ContainerTypes
    {
        /// <summary>
        /// No JSON schema validation has been specified.
        /// </summary>
        None = 0,
        /// <summary>
        /// Allow JSON objects when validating.
        /// </summary>
        Objects = 1,
        /// <summary>
        /// Allow JSON arrays when validating.
        /// </summary>
        Arrays = 2,
        /// <summary>
        /// Allow JSON objects and arrays when validating.
        /// </summary>
        All = Objects | Arrays
    }
}
