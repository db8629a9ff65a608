namespace AlteLin
{
    /// <summary>
    /// The context that IResettable.Bind attaches to and ITypeResolver.ResolveType resolves in
    /// (the name the protection gave it); nothing reads its members.
    /// </summary>
    internal interface _MQYF53WaqxjvaPyiLYNCSpNXeLe
    {
    }
}
