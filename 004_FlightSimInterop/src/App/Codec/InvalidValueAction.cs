/*
 * Public choice for handling an invalid value: Replace (0), Ignore (1) or Error (2).
 */
namespace App.Codec
{
    public enum InvalidValueAction
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }
}
