/*
 * Three-way verdict: Deny is below zero, Neutral is zero and Accept is above.
 */
namespace App.Codec
{
    enum FilterDecision
    {
        Deny = -1,
        Neutral = 0,
        Accept = 1
    }
}
