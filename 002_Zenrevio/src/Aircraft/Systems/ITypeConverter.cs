using System;

namespace Aircraft_Systems
{
    /// <summary>
    /// Maps a type to a target type and converts values both ways.
    /// </summary>
    internal interface ITypeConverter
    {
        Type GetTargetType(Type p0);
        object Convert(object p0, Type p1);
        object ConvertBack(object p0, Type p1);
    }
}
