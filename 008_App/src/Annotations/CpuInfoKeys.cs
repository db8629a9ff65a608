/*
 * Holds five constant text keys naming processor details such as physical id, core count, model
 * name and frequency limits.
 */
using System;

namespace Annotations 
    {
    static class CpuInfoKeys {
        internal const String PhysicalIdKey = "physical id";
        internal const String CpuCoresKey = "cpu cores";
        internal const String ModelNameKey = "model name";
        internal const String MaxFreqKey = "max freq";
        internal const String MinFreqKey = "min freq";
        }
    }
