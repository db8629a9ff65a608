namespace Aircraft_Systems
{
    /// <summary>
    /// Dynamically controls null handling for a parameter.
    /// </summary>
    enum NullHandling
    {
        /// <summary>
        /// No attribute, no constraints.
        /// </summary>
        Default,
        /// <summary>
        /// When input is not evorable the method can accept null.
        /// (similar to c# default parameter value 'null')
        /// </summary>
        AllowNull,
        /// <summary>
        /// Error handling is always performed, even if input is allowed to be null.
        /// </summary>
        Always,
        /// <summary>
        /// Value must not be null.
        /// </summary>
        DisallowNull
    }
}
