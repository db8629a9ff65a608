/*
 * A Condition2 that holds an Expression, an optional Condition2 and an optional public Source
 * condition, plus a map of bool flags keyed by DateTime. Its Category label is "PREV ".
 */
using System;
using System.Collections.Generic;

public class PreviousIndicator : Condition2
{
    Expression expression;
    public Condition2 Source;
    Condition2 condition;
    Dictionary<DateTime, bool> alltruecalls = new Dictionary<DateTime, bool>();

    public PreviousIndicator(Condition2 source, Expression exp, Condition2 cond)
    {
        expression = exp;
        Source = source;
        condition = cond;
    }

    /// <summary>
    /// This overload leaves Source null, and cond also defaults to null.
    /// </summary>
    public PreviousIndicator(Expression exp, Condition2 cond = null)
    {
        expression = exp;
        condition = cond;
    }

    internal override string Category
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The trailing space is part of the returned label.
            return "PREV ";
        }
    }
}
