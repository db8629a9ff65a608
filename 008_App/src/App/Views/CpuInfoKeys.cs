/*
 * Holds fixed key strings for CPU description fields, as const values that are inlined wherever
 * they are used.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal static class CpuInfoKeys {
        
        /// <summary>
        /// Lookups must match these keys exactly, including their lowercase letters and inner
        /// spaces.
        /// </summary>
        internal const string PhysicalIdKey = "physical id";
        
        internal const string CpuCoresKey = "cpu cores";
        
        internal const string ModelNameKey = "model name";
        
        internal const string MaxFreqKey = "max freq";
        
        internal const string MinFreqKey = "min freq";
    }
}
