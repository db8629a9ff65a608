/// <summary>
/// Wraps one or two Expression inputs in small indicator types. Constructors that take Expression
/// inputs store them and set IsActive to the AND of the inputs' flags, so a wrapper is active only
/// if every source is. None of these constructors checks for null, and a null Expression source
/// makes the IsActive read throw NullReferenceException. FunctionIndicator, SquareRootIndicator and
/// AbsoluteIndicator override Value and compute it on every read, from a delegate or from the
/// source's Amount, without caching.
/// </summary>
public class FunctionIndicator : Expression
{
    /// <summary>
    /// A parameterless callback returning a double, which FunctionIndicator invokes on every read
    /// of Value.
    /// </summary>
    public delegate double ValueProvider();
    ValueProvider func;
    public FunctionIndicator(ValueProvider source)
    {
        func = source;
    }

    internal override double Value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // No result is stored, so two reads can differ if the callback returns different
            // values. A null delegate throws NullReferenceException here rather than in the
            // constructor.
            return func();
        }
    }
}

public class JoinIndicator : Expression
{
    Expression firstsource;
    Expression secondsource;
    public JoinIndicator(Expression first, Expression second)
    {
        firstsource = first;
        secondsource = second;
        IsActive = first.IsActive && second.IsActive;
    }
}

public class MergeIndicator : Expression
{
    Expression firstsource;
    Expression secondsource;
    public MergeIndicator(Expression first, Expression second)
    {
        firstsource = first;
        secondsource = second;
        IsActive = first.IsActive && second.IsActive;
    }
}

public class ZipIndicator : Expression
{
    Expression firstsource;
    Expression secondsource;
    public ZipIndicator(Expression first, Expression second)
    {
        firstsource = first;
        secondsource = second;
        IsActive = first.IsActive && second.IsActive;
    }
}

public class PairIndicator : Expression
{
    Expression firstsource;
    Expression secondsource;
    public PairIndicator(Expression first, Expression second)
    {
        firstsource = first;
        secondsource = second;
        IsActive = first.IsActive && second.IsActive;
    }
}

public class ScaledIndicator : Expression
{
    double value;
    Expression source;
    public ScaledIndicator(Expression first, double d)
    {
        value = d;
        source = first;
        IsActive = first.IsActive;
    }
}

public class SquareRootIndicator : Expression
{
    Expression firstsource;
    public SquareRootIndicator(Expression source)
    {
        firstsource = source;
        IsActive = source.IsActive;
    }

    internal override double Value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Math.Sqrt returns NaN for a negative input, so an Amount of 9 gives 3 and an Amount
            // of -4 gives NaN.
            return System.Math.Sqrt(firstsource.Amount);
        }
    }
}

public class PassThroughIndicator : Expression
{
    Expression firstsource;
    public PassThroughIndicator(Expression source)
    {
        firstsource = source;
        IsActive = source.IsActive;
    }
}

public class AbsoluteIndicator : Expression
{
    Expression firstsource;
    public AbsoluteIndicator(Expression source)
    {
        firstsource = source;
        IsActive = source.IsActive;
    }

    internal override double Value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // An Amount of -2.5 gives 2.5, and NaN stays NaN.
            return System.Math.Abs(firstsource.Amount);
        }
    }
}

public class UnaryIndicator : Expression
{
    Expression firstsource;
    public UnaryIndicator(Expression source)
    {
        firstsource = source;
        IsActive = source.IsActive;
    }
}
