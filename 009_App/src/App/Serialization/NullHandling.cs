/*
 * Four null handling modes; Default is 0 and DisallowNull is 3.
 */
namespace App.Serialization
{
    enum NullHandling
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3
    }
}
