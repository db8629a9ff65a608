/*
 * Three type-name modes, marked Obsolete so that any use draws a compiler warning.
 */
using System;

namespace Dispatch;

[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
internal enum TypeNameMode
{
    None,
    UseTypeName,
    UseAssemblyQualifiedName
}
