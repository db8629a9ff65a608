/*
 * Assigns edition levels the integer codes 0 to 3, ending with UNKNOWN.
 */
namespace Dispatch
{
    internal enum EditionLevel
    {
        ACADEMIC = 0,
        PROFESSIONAL = 1,
        PROFESSIONAL_PLUS = 2,
        UNKNOWN = 3
    }
}
