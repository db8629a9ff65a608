using System;

namespace CyvoTor
{
    /// <summary>Marks a field or property of an element that the debug views list with its value.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class DebugItemAttribute : Attribute
    {
    }
}
