/// <summary>
/// Both static methods fetch an object from Module1.Invoke by a fixed numeric key, cast it to the
/// matching private delegate type and call it with the caller's arguments.
/// </summary>
public class RemoteFunctions
{
    public static string FormatPair(int first, int second)

    {
        try
        {
            // If the object stored under this key is not a FormatPairDelegate, the cast throws
            // InvalidCastException before anything runs.
            return ((FormatPairDelegate)Module1.Invoke.Invoke(16565)).Invoke(first, second);
        }
        catch
        {
            throw;
        }
    }

    public static bool TryParseValue(string text, out int value)

    {
        try
        {
            return ((TryParseDelegate)Module1.Invoke.Invoke(16566)).Invoke(text, out value);
        }
        catch
        {
            throw;
        }
    }

    private delegate string FormatPairDelegate(int first, int second);

    private delegate bool TryParseDelegate(string text, out int value);
}
