/// <summary>
/// Generic source that hands out its entries as an enumerator of T.
/// </summary>
internal interface IEntrySource<T>
{
    System.Collections.Generic.IEnumerator<T> GetEntries();
}
