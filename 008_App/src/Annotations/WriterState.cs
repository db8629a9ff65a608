/*
 * Lists the states of a writer; Error is 0, so an unset state reads as Error.
 */
namespace Annotations 
    {
    internal enum WriterState {
        Error,
        Closed,
        Object,
        Array,
        Constructor,
        Property,
        Start
        }
    }
