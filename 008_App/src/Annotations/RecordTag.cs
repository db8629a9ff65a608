/*
 * Flag set with a single bit, TAGGED (1); DEFAULT (0) means no flag is set.
 */
using System;

namespace Annotations 
    {
    [System.Flags]
    internal enum RecordTag {
        DEFAULT = 0
        ,TAGGED = 1
        }
    }
