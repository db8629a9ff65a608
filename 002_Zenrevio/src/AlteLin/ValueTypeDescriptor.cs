/*
 * Pairs a Type with a nullable flag, both fixed at construction; the single-argument constructor
 * sets the flag to false. Both fields are readonly and the properties only read them, so neither
 * value changes afterward.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    internal class ValueTypeDescriptor
    {
        private readonly Type valueType;
        private readonly bool isNullable;

        public ValueTypeDescriptor(Type type, bool nullable)
        {
            valueType = type;
            isNullable = nullable;
        }

        public ValueTypeDescriptor(Type type)
        {
            valueType = type;
            isNullable = false;
        }

        public Type ValueType { [MethodImpl(MethodImplOptions.NoInlining)] get { return valueType; } }

        public bool IsNullable { [MethodImpl(MethodImplOptions.NoInlining)] get { return isNullable; } }
    }
}
