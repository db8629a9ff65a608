/*
 * Bit flags that combine; DEFAULT (0) means no bit is set, e.g. CHANGED | BLOCK = 5.
 */
namespace Annotations 
    {
    [System.Flags]
    internal enum ChangeFlags2 {
        DEFAULT = 0
        ,CHANGED = 1
        ,TAGGED = 2
        ,BLOCK = 4
        }
    }
