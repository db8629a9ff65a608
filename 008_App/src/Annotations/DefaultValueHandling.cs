/*
 * Flag set where Include is 0 and IgnoreAndPopulate is Ignore | Populate, value 3.
 */
namespace Annotations 
    {
    [System.Flags]
    internal enum DefaultValueHandling {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = Ignore | Populate
        }
    }
