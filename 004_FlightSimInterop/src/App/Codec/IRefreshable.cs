/*
 * Single-method contract that exposes an Initialize step with no arguments and no result.
 */
namespace App.Codec
{
    internal interface IRefreshable
    {
        void Initialize();
    }
}
