/*
 * Declares an attribute whose constructor takes one string and keeps nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace A {
        class AssemblyInfoAttribute : Attribute {
            public AssemblyInfoAttribute(string str)
            {
            }
        }
    }
