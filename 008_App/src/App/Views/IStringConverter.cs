/*
 * Turns any object value into its text form through Format.
 */
namespace App.Views
{
    internal interface IStringConverter
    {
        string Format(object value);
    }
}
