/*
 * One method switches an object on or off by a flag.
 */
namespace App.Codec
{
    interface IEnableable
    {
        void
        SetEnabled(
            bool enabled
        );
    }
}
