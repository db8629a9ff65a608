/*
 * Combines existing Expression objects into composite indicators whose constructors store their
 * inputs and derive the inherited IsActive flag. TripleIndicator and BoundedIndicator reject a
 * null input with ArgumentNullException before any field is set. SmoothedIndicator and
 * SwitchIndicator store whatever they are given, and SwitchIndicator reports its numeric state
 * through the IsOff and IsOn flags.
 */
using System;

public class TripleIndicator : Expression
{
    Expression source;
    Expression secondsource;
    Expression thirdsource;
    public TripleIndicator(Expression first, Expression second, Expression third)
    {
        if (first == null || second == null || third == null)
        {
            throw new ArgumentNullException();
        }
        secondsource = second;
        thirdsource = third;
        source = first;
        // The indicator is active only when all three inputs are, so one inactive input makes the
        // whole indicator inactive.
        IsActive = first.IsActive && second.IsActive && third.IsActive;
    }
}

public class BoundedIndicator : Expression
{
    Expression source;
    /// <summary>
    /// The lower and upper corridor bounds are stored exactly as passed, and the constructor does
    /// not compare them with each other.
    /// </summary>
    double mincorridor;
    double maxcorridor;
    public BoundedIndicator(Expression first, double min, double max)
    {
        if (first == null)
        {
            throw new ArgumentNullException();
        }
        mincorridor = min;
        maxcorridor = max;
        source = first;
        IsActive = first.IsActive;
    }
}

public class SmoothedIndicator : Expression
{
    Expression source;
    Expression secondsource;
    Expression thirdsource;
    Condition2 condition;
    double result;
    double lastevaluation = 0.1;

    public SmoothedIndicator(Expression first, Expression second, Condition2 cond, Expression third)
    {
        source = first;
        secondsource = second;
        condition = cond;
        thirdsource = third;
        // IsActive is derived from the first two inputs only, so the third input and the condition
        // do not affect it.
        IsActive = first.IsActive && second.IsActive;
    }
}

public class SwitchIndicator : Expression
{
    Expression thirdsource;
    Expression fourthsource;
    Expression fifthsource;
    Expression firstsource;
    Expression secondsource;
    Condition2 secondcondition;
    Condition2 firstcondition;
    /// <summary>
    /// IsOff and IsOn compare this value exactly against 0 and 1, so any other value, such as 0.5,
    /// makes both report false.
    /// </summary>
    double state;

    public bool IsOff
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return state == 0d;
        }
    }

    public bool IsOn
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return state == 1d;
        }
    }

    public SwitchIndicator(Expression first, Expression second, Expression third, Expression fourth, Expression fifth, Condition2 firstcond, Condition2 secondcond)
    {
        thirdsource = third;
        fourthsource = fourth;
        fifthsource = fifth;
        firstsource = first;
        secondsource = second;
        secondcondition = secondcond;
        firstcondition = firstcond;
    }
}
