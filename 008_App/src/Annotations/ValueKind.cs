/*
 * Tags the type of a value; Unknown (0) is what an unset tag holds.
 */
namespace Annotations 
    {
    internal enum ValueKind {
        Unknown 
        ,Float64 
        ,Int32 
        ,String
        }
    }
