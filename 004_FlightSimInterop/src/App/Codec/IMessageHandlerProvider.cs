/*
 * Supplies an IMessageHandler2 to callers through one parameterless GetHandler call.
 */
namespace App.Codec
{
    interface IMessageHandlerProvider
    {
        IMessageHandler2
        GetHandler();
    }
}
