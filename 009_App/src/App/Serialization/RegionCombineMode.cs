/*
 * Six region combine modes, numbered implicitly from Replace at 0 to Complement at 5.
 */
namespace App.Serialization
{
    using System.Windows.Forms;

    enum RegionCombineMode
    {
        Replace,
        Intersect,
        Union,
        Xor,
        Exclude,
        Complement,
    }
}
