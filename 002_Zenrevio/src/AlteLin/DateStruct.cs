/*
 * Groups day and tick counts with hour, minute, second and millisecond fields.
 */
namespace AlteLin
{
    struct DateStruct
    {
        public int Days;
        public int Ticks;
        public short Hours;
        public short Minutes;
        public short Seconds;
        public short Milliseconds;
    }
}
