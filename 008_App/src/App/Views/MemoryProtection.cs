/*
 * Flag values backed by uint, each a distinct single bit from 1 to 1024. Because this is a Flags
 * enum they can be combined; for example, ReadWrite | Guard is 4 + 256 = 260.
 */
namespace App.Views {
    using System;
    using System.Runtime.CompilerServices;
    
    
    [System.FlagsAttribute()]
    internal enum MemoryProtection : uint {
        
        NoAccess = 1,
        
        Readonly = 2,
        
        ReadWrite = 4,
        
        WriteCopy = 8,
        
        Execute = 16,
        
        ExecuteRead = 32,
        
        ExecuteReadWrite = 64,
        
        ExecuteWriteCopy = 128,
        
        Guard = 256,
        
        NoCache = 512,
        
        WriteCombine = 1024,
    }
}
