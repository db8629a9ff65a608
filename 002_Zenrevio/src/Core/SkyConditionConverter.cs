/*
 * Declares an empty static class that holds no members or state.
 */
using System.Windows.Forms;

namespace Core
{
    public static class SkyConditionConverter
    {
    }
}
