/*
 * Turns any object into its string form through one Serialize call.
 */
namespace App.Sequences
{
    internal interface ISerializer
    {
        string Serialize(object obj);
    }
}
