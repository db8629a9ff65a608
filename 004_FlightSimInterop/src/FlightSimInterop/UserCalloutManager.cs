/*
 * Two enums with the same three names and values 0, 1 and 2, so casting one to the other keeps the
 * name.
 */
namespace FlightSimInterop
{
    internal enum PromptAnswer
    {
        NO,
        REQUEST,
        YES 
    }

    internal enum PromptResponse
    {
        NO,
        REQUEST,
        YES
    }
}
