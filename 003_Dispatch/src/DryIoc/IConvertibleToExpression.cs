/*
 * Declares conversion of an object to a LINQ Expression, given a fallback converter from object to
 * Expression.
 */
using System;
using System.Linq.Expressions;
using ImTools;

namespace DryIoc
{
    internal interface IConvertibleToExpression
    {
        Expression ToExpression(Func<object, Expression> fallbackConverter);
    }
}
