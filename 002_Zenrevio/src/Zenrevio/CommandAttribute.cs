/*
 * A FileSite subtype built from an integer code and an empty string.
 */
namespace ZenreVio
{
    sealed class CommandAttribute : FileSite
    {
        public CommandAttribute(int i) : base(i, "")
        {
        }
    }
}
