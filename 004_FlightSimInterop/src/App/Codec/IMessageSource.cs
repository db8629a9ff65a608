/*
 * Named source that returns a Message by its integer index.
 */
namespace App.Codec
{
    interface IMessageSource
    {
        Message
        GetMessage(
            int index
        );
        string
        GetName();
    }
}
