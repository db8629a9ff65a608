/*
 * Resolves a type by name within a given context.
 */
namespace AlteLin
{
    interface ITypeResolver
    {
        _soo0OkeubGBjWMZGt2dHEIgtGuA ResolveType(_MQYF53WaqxjvaPyiLYNCSpNXeLe context, string name);
    }
}
