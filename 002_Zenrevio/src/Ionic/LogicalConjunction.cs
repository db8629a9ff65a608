namespace Ionic
{
    /// <summary>
    /// Implicit values follow member order, so NONE is zero and is the default.
    /// </summary>
    internal enum LogicalConjunction
    {
        /// <summary> Indicates no logical conjunction (does not indicate an operator) </summary>
        NONE,

        /// <summary> Indicates a logical AND conjunction (does indicate an operator) </summary>
        AND,

        /// <summary> Indicates a logical OR conjunction (does indicate an operator) </summary>
        OR,

        /// <summary> Indicates a logical XOR conjunction (does indicate an operator) </summary>
        XOR
    }
}
