/*
 * Contract that turns any object value into its string form.
 */
namespace App.Serialization
{
    interface IValueFormatter
    {
        string Format(object value);
    }
}
