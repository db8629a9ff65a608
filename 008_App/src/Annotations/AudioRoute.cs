/*
 * Lists audio output routes; None, the zero value, is what an unset route holds.
 */
namespace Annotations 
    {
    internal enum AudioRoute
        { 
        None
        ,Headset
        ,Speaker
        ,VHF1
        ,VHF2
        }
    }
