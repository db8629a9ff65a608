/*
 * Five alternatives; NONE is value 0, so defaults read as NONE.
 */
namespace BeldaLor
{
    public enum AlttypeEnum
    {
        NONE,
        AT,
        ABOVE,
        BELOW,
        BLOCK
    }
}
