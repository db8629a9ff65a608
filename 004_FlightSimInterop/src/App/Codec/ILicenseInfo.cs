/*
 * One method that turns any object into a string.
 */
namespace App.Codec
{
    interface ILicenseInfo
    {
        string
        Serialize(
            object value
        );
    }
}
