/*
 * Maps a data type and root element to a Type, and splits one back.
 */
namespace FlightSimInterop
{
    using System;

    public interface ITypeResolver
    {
        Type ResolveType(string dataType, string rootElement);

        void SplitTypeName(Type o, out string dataType, out string rootElement);
    }
}
