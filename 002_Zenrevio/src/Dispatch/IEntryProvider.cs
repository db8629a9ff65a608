/*
 * Requires implementers to supply a count, a Categories entry and a title string.
 */
namespace Dispatch
{
    public interface IEntryProvider
    {
        int GetCount();
        Categories GetEntry();
        string GetTitle();
    }
}
