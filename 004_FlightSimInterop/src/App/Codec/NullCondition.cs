/*
 * Four tests a value can be checked against: true, false, null and not null.
 */
namespace App.Codec
{
    enum NullCondition
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
