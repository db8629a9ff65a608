/*
 * Declares a public class, NumberCodec, which contains no members.
 */
namespace SharpAdditions
{
    public class NumberCodec
    {
    }
}
