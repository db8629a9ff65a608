/*
 * Contract that turns a message string and its context into a MessageResult.
 */
namespace Aircraft_Systems
{
    internal interface IMessageFormatter
    {
        MessageResult FormatMessage(MessageContext context, string message);
    }
}
