/*
 * Lists four merge strategies; Concat is the zero default.
 */
namespace Annotations 
    {
    internal enum MergeStrategy {
        Concat,
        Union,
        Replace,
        Merge
        }
    }
