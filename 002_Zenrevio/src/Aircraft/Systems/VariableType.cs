/*
 * Value kinds with Unknown as the zero default, then Float64, Int32 and String.
 */
using System;
using System.CodeDom.Compiler;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Aircraft_Systems
{
    internal enum VariableType
    {
        Unknown,
        Float64,
        Int32,
        String
    }
}
