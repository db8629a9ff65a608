/*
 * Holds a Handle and a CloudQueue together, with implicit conversions letting a pair stand in
 * wherever either part is expected; subclasses assign both.
 */
namespace AlteLin;

internal abstract class PairBase<T0, T1>
{
    public CloudQueue<T1> Second { get; protected set; }

    public Handle<T0> First { get; protected set; }

    public static implicit operator CloudQueue<T1>(PairBase<T0, T1> pair)
    {
        return pair.Second;
    }

    public static implicit operator Handle<T0>(PairBase<T0, T1> pair)
    {
        return pair.First;
    }
}
