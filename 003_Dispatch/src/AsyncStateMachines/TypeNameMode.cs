namespace AsyncStateMachines
{
    /// <summary>
    /// Every use of this enum raises an obsolete warning at compile time.
    /// </summary>
    [System.Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal enum TypeNameMode
    {
        None,
        UseTypeName,
        UseAssemblyQualifiedName
    }
}
