/*
 * Maps a System.Type to a ResolvedTypeInfo result through a single method.
 */
namespace App.Views {
    using System;
    
    
    internal interface ITypeResolver {
        
        ResolvedTypeInfo ResolveType(System.Type type);
    }
}
