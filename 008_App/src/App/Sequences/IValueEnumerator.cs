/*
 * Pull-style enumerator: MoveNext advances and reports success; Current holds the value.
 */
namespace App.Sequences
{
    internal interface IValueEnumerator<T>
    {
        T Current { get; }

        bool MoveNext();
    }
}
