/*
 * A parameterless check whose result can be true, false or null.
 */
namespace App.Codec
{
    delegate bool? NullableCheck();
}
