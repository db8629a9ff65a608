/*
 * Converts any object value into a string.
 */
namespace Aircraft_Systems
{
    interface IStringFormatter
    {
        string Format(object value);
    }

}
