/*
 * Obsolete flag set with one bit per value type, from String (1) to Null (64); Any ORs all seven
 * bits together into 127.
 */
using System;

namespace Annotations 
    {
    [Flags]
    [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    internal enum SchemaValueKinds : int {
        None    = 0,
        String  = 1,
        Float   = 2,
        Integer = 4,
        Boolean = 8,
        Object  = 16,
        Array   = 32,
        Null    = 64,
        Any     = String | Float | Integer | Boolean | Object | Array | Null
        }
    }
