/// <summary>
/// Names four merge modes, with Concat as the zero default, and declares a generic value resolver.
/// </summary>
internal enum CollectionMergeMode
{
    Concat,

    Union,

    Replace,

    Merge
}


internal interface IValueResolver
{
    T ResolveValue<T>(ResolverContext context);
}
