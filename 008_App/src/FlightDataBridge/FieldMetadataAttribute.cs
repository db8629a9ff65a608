using System;

namespace FlightDataBridge
{
    /// <summary>Marks a field of a generated record; nothing reads it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class FieldMetadataAttribute : Attribute
    {
    }
}
