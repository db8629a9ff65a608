/*
 * Names the integers 0 to 4 as constants. Four and FourAlias both equal 4.
 */
namespace Dispatch
{
    public static class StateConstants
    {
        public const int Zero = 0;
        public const int One = 1;
        public const int Two = 2;
        public const int Three = 3;
        public const int Four = 4;
        public const int FourAlias = 4;
    }
}
