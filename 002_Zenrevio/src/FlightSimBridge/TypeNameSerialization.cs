using System;

namespace FlightSimBridge
{

    /// <summary>
    /// Marked obsolete. None is 0, so an unset value leaves the type name out.
    /// </summary>
    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    enum TypeNameSerialization
    {
        /// <summary>
        /// Do not include the .NET type name when serializing types.
        /// </summary>
        None,

        /// <summary>
        /// Include the .NET type name when serializing into a JSON object structure.
        /// </summary>
        UseTypeName,

        /// <summary>
        /// Include the assembly-qualified .NET type name when serializing into a JSON object structure.
        /// </summary>
        UseAssemblyQualifiedName,
    }
}
