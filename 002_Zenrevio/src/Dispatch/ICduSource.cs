/*
 * Requires one method that returns a CDU page as an array of lines.
 */
namespace Dispatch
{
    public interface ICduSource
    {
        CduLine[] getCDUPage();
    }
}
