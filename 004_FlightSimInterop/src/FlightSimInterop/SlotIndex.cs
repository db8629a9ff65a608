/*
 * Five slot indexes from 0 to 4; SlotLast equals SlotFour, so a loop up to SlotLast inclusive
 * visits five slots.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal static class SlotIndex
    {
        public const int SlotZero = 0;
        public const int SlotOne = 1;
        public const int SlotTwo = 2;
        public const int SlotThree = 3;
        public const int SlotFour = 4;
        public const int SlotLast = 4;
    }
}
