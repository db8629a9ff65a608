/// <summary>
/// Storage speed choice: Store is the zero default, Fast is 1 and Slow is 2.
/// </summary>
internal enum StorageSpeed
{
    Store = 0,
    Fast = 1,
    Slow = 2,
}
