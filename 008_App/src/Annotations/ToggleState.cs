/*
 * Two-state switch where OFF is 0 and ON is 1.
 */
namespace Annotations 
    {
    internal enum ToggleState
        {
        OFF
        ,ON
        }
    }
