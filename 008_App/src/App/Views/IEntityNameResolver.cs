/*
 * Looks up a name string for a BeldaLor.GlobalEntityId value.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal interface IEntityNameResolver {
        
        string GetEntityName(BeldaLor.GlobalEntityId entityId);
    }
}
