/*
 * Lists the cap kinds a line end can take; None is the zero value.
 */
namespace Annotations 
    {
    internal enum ArrowCapStyle {
        None
        ,Path
        ,AdjustableArrow
        }
    }
