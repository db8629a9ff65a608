/*
 * Picks the serialization mode: OptOut (0), OptIn (1) or Fields (2).
 */
namespace Annotations 
    {
    internal enum SerializationMode {
        OptOut
        ,OptIn
        ,Fields
        }
    }
