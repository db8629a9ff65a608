namespace Aircraft_Systems
{
    /// <summary>
    /// Option for the casing of property names. This option can only be used when serializing object to JSON.
    /// </summary>
    internal enum NameCaseStyle
    {
        /// <summary>
        /// Serialize the property names as they appear in the object.
        /// </summary>
        AsIs = 0,
        /// <summary>
        /// Serialize the property names in CamelCase.
        /// </summary>
        CamelCase = 1,
        /// <summary>
        /// Serialize the property in the lower case version.
        /// </summary>
        LowerCase = 2,
        /// <summary>
        /// Serialize the property names as Pascal case.
        /// </summary>
        PascalCase = 3,
    }
}
