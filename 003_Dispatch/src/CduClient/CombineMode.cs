/*
 * Lists the modes VisitContext.CombineClip takes for joining a shape with the clip.
 */
namespace CduClient
{
    internal enum CombineMode
    {
        Replace,
        Intersect,
        Union,
        Xor,
        Exclude,
        Complement
    }
}
