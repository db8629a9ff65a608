/*
 * Turns a lambda such as x => x.Name into the name of the property or field it reads. One overload
 * infers the type from a single value and the other from a sequence's element type, and both pass
 * the lambda to one shared resolver.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

using SharpDX;
using SharpDX.IO;

namespace App.Naming
{
    static class MemberNameExtensions
    {
        /// <summary>
        /// The source argument only lets the compiler infer T0, and its value is never read.
        /// </summary>
        public static string GetMemberName<T0, T1>(this T0 source, Expression<Func<T0, T1>> expression)
        => ResolveMemberName(expression);

        public static string GetMemberName<T0, T1>(this IEnumerable<T0> source, Expression<Func<T0, T1>> expression)
        => ResolveMemberName(expression);

        static string ResolveMemberName(LambdaExpression expression)
        {
            if (expression == null)
                throw new ArgumentNullException("expression");

            MemberExpression member;

            // Only a direct member access body qualifies. A method call, or a value-type member
            // boxed when T1 is object, arrives as another node kind and throws here.
            if ((member = expression.Body as MemberExpression) == null)
                throw new ArgumentException("Expression is not MemberExpression", "expression");

            var pi = member.Member as PropertyInfo;
            var fi = member.Member as FieldInfo;

            // Properties and fields pass, and any other member kind, such as a method or event,
            // throws.
            if (pi == null && fi == null)
                throw new ArgumentException("Expression does not point to PropertyInfo or FieldInfo", "expression");

            return member.Member.Name;
        }
    }
}
