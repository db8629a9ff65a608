/*
 * Reports the outcome of a conversion; None, the zero value, is what an unset result holds.
 */
namespace Annotations 
    {
    internal enum ConversionResult {
        None
        ,Success
        ,Overflow
        ,Invalid
        }
    }
